/*
 * Shows a cross-promotion icon that cycles through promotions fetched for one game key. Start
 * hides the display and requests the list. The callback shuffles the list, sorts it by order,
 * shows the first icon and enables the display. Each race end advances index to the next
 * promotion. GetUrl and GetTitle report the current entry, or an empty string while nothing is
 * loaded.
 */
using AlleTro;

using UnityEngine;
using System;
using System.Collections.Generic;

public class CrossPromotion : MonoBehaviour {

	public UISprite crossPromotion;
	public UITexture crossPromotionTexture;

	private List<IconPromotion> iconPromotions;

	private int index;

	public static CrossPromotion Instance
	{
	    get { return instance; }
	}

	private static CrossPromotion instance;

	private void Awake()
	{
	    instance = this;
	}

	private void Start()
	{
	    EventManager.EndRace += endRaceHandler;
		
		initCrossPromotion();
	}
	
	// Init CrossPromotion

	private void initCrossPromotion()
	{
	    DisableCrossPromotion();
		DownloadCrossPromotion();
	}

	// Download
	
	private void DownloadCrossPromotion()
	{
		// The callback runs when the list arrives. Until then iconPromotions is null, setIcon does
		// nothing and the getters return empty strings.
		CrossPromotionsController.GetPromotions("DodgePro", delegate(Promotions promotions) {
		
			if (promotions != null && promotions.IsValidPromotion<IconPromotion>())
			{
				iconPromotions = promotions.GetPromotionList<IconPromotion>();
				if (iconPromotions.Count >= 0)
				{
					// Shuffle
					for (int i = 0; i < iconPromotions.Count; i++)
					{
						// Each position swaps with a random one at or after it, so entries sharing
						// an order value do not always come out in the same sequence after the
						// sort.
						IconPromotion temp = iconPromotions[i];
						int randomIndex = UnityEngine.Random.Range(i, iconPromotions.Count);
						iconPromotions[i] = iconPromotions[randomIndex];
						iconPromotions[randomIndex] = temp;
					}
					// order List
					iconPromotions.Sort(delegate(IconPromotion iPromo1, IconPromotion iPromo2) { return iPromo1.order.CompareTo(iPromo2.order); });

					index = 0;
					setIcon();
					ShowCrossPromotion();
				}
			}
		});
	}

	// Manage CrossPromotion

	public void DisableCrossPromotion()
	{
		this.crossPromotion.enabled = false;
		this.crossPromotionTexture.gameObject.SetActive(false);
	}

	public bool IsCrossPromotionEnabled()
	{
		return this.crossPromotion.enabled;
	}

	public void ShowCrossPromotion()
	{
		this.crossPromotionTexture.gameObject.SetActive(true);
		this.crossPromotion.enabled = true;
	}

	// Manage Icon

	public void changeCrossPromotion()
	{
		if (iconPromotions != null && iconPromotions.Count > 0)
		{
			// Wraps around; for example, with 3 promotions the index goes 0, 1, 2, 0.
			index = (index + 1) % iconPromotions.Count;
			setIcon();
		}
	}
	
	public int GetIndex()
	{
		return index;
	}
	
	public string GetUrl()
	{
		if (iconPromotions != null && iconPromotions.Count > 0)
		{
			return iconPromotions[index].url;
		} 
		return string.Empty;
	}
	
	public string GetTitle()
	{
		if (iconPromotions != null && iconPromotions.Count > 0)
		{
			return iconPromotions[index].title;
		} 
		return string.Empty;
	}
	
	private void setIcon()
	{
		if (iconPromotions != null && iconPromotions.Count > 0)
		{
		    this.crossPromotionTexture.mainTexture = iconPromotions[index].icon;
		}
	}

	private void endRaceHandler(object sender, EventArgs e)
	{
		changeCrossPromotion();
	}
}
