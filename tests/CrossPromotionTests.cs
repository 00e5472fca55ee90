/*
 * Checks CrossPromotion with a DodgePro.txt promotions file in the test's data folder, and without
 * one. Promotions show sorted by their order field, each EndRace event moves to the next one, and
 * after the last it wraps to the first.
 */
using System.IO;
using Xunit;

public class CrossPromotionTests : GameTest
{
	[Fact]
	public void ShowsThePromotionsByOrderAndTheNextAtEachRaceEnd()
	{
		// The lines are out of order: orders 2, 0 and 1 must show as Sky Dodge, Coin Rush, then
		// Racing Pro.
		File.WriteAllLines(Path.Combine(folder, "DodgePro.txt"), new string[]
		{
			"2\tRacing Pro\thttp://example.org/racing\tracing_icon",
			"0\tSky Dodge\thttp://example.org/sky\tsky_icon",
			"1\tCoin Rush\thttp://example.org/coins\tcoins_icon",
		});
		Scene.Load();
		CrossPromotion promotion = CrossPromotion.Instance;
		
		Assert.True(promotion.crossPromotion.enabled);
		Assert.True(promotion.crossPromotionTexture.gameObject.activeSelf);
		Assert.Equal("sky_icon", promotion.crossPromotionTexture.mainTexture.name);
		Assert.Equal("Sky Dodge", promotion.GetTitle());
		Assert.Equal("http://example.org/sky", promotion.GetUrl());
		Assert.Equal(0, promotion.GetIndex());
		EventManager.OnEndRace();
		Assert.Equal("coins_icon", promotion.crossPromotionTexture.mainTexture.name);
		Assert.Equal("Coin Rush", promotion.GetTitle());
		EventManager.OnEndRace();
		Assert.Equal("http://example.org/racing", promotion.GetUrl());
		EventManager.OnEndRace();
		// The third race end wraps the index from 2 back to 0.
		Assert.Equal(0, promotion.GetIndex());
		Assert.Equal("sky_icon", promotion.crossPromotionTexture.mainTexture.name);
	}
	
	[Fact]
	public void WithNoPromotionsTheIconStaysHidden()
	{
		// With no DodgePro.txt, GetPromotions calls back with null, and a race end still leaves
		// the index at 0.
		Scene.Load();
		CrossPromotion promotion = CrossPromotion.Instance;
		EventManager.OnEndRace();
		
		Assert.False(promotion.IsCrossPromotionEnabled());
		Assert.False(promotion.crossPromotionTexture.gameObject.activeSelf);
		Assert.Equal(0, promotion.GetIndex());
		// Assert.Empty requires empty strings here, not null.
		Assert.Empty(promotion.GetTitle());
		Assert.Empty(promotion.GetUrl());
	}
}
