// Stand-in for the AlleTro SDK's cross-promotion client: the studio's server can't be had, so a game's promotions
// are read from GAME.txt in the persistent data folder, one a line: order, title, url and icon name, tab-separated
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace AlleTro
{
	public class IconPromotion
	{
		public int order;
		public string title;
		public string url;
		public Texture icon;
	}
	
	public class Promotions
	{
		private List<object> promotions;
		
		internal Promotions(List<object> promotions)
		{
			this.promotions = promotions;
		}
		
		public bool IsValidPromotion<T>()
		{
			return promotions.OfType<T>().Any();
		}
		
		public List<T> GetPromotionList<T>()
		{
			return promotions.OfType<T>().ToList();
		}
	}
	
	public class CrossPromotionsController
	{
		// Calls back with null where the game has no promotions file, as when the server can't be reached
		public static void GetPromotions(string game, Action<Promotions> callback)
		{
			string fileName = Path.Combine(Application.persistentDataPath, game + ".txt");
			if (!File.Exists(fileName))
			{
				callback(null);
				return;
			}
			List<object> promotions = new List<object>();
			foreach (string line in File.ReadAllLines(fileName))
			{
				string[] fields = line.Split('\t');
				promotions.Add(new IconPromotion { order = int.Parse(fields[0]), title = fields[1], url = fields[2], icon = new Texture { name = fields[3] } });
			}
			callback(new Promotions(promotions));
		}
	}
}
