// Stand-in for Unity's values and inspector attributes: Vector3, Texture, Random and HideInInspector, Space, Header
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
	
	public class Texture
	{
		public string name;
	}
	
	public class Random
	{
		private static System.Random generator = new System.Random();
		
		// max is left out
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
	
	public class HideInInspector : Attribute
	{
	}
	
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}
	
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
