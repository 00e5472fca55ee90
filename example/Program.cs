// The start: loads the scene as Unity does, shows the cross promotion as the player would see it, and saves PlayerPrefs as Unity does on quit.
// With the argument "crash", a script's exception is logged after Start, as Unity logs a throw.
using System;
using UnityEngine;

Scene.Load();

// Thrown and caught so the exception carries a real stack trace, as one thrown from a script
// would.
if (args.Length > 0 && args[0] == "crash")
{
	try
	{
		throw new InvalidOperationException("A script failed after Start");
	}
	catch (Exception e)
	{
		Debug.LogException(e);
	}
}

CrossPromotion promotion = CrossPromotion.Instance;
if (promotion.crossPromotion.enabled && promotion.crossPromotionTexture.gameObject.activeSelf)
{
	Console.WriteLine("Cross promotion shown: icon {0}, \"{1}\" ({2})", promotion.crossPromotionTexture.mainTexture.name, promotion.GetTitle(), promotion.GetUrl());
}
else
{
	Console.WriteLine("Cross promotion hidden");
}

// Without this, the next run finds no PlayerPrefs file and starts over.
PlayerPrefs.Save();
