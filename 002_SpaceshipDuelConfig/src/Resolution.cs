using System;
namespace SpaceshipDuelConfig
{
	/// <summary>
	/// One entry of the resolution list: width and height in pixels and the text shown for it.
	/// </summary>
	public class Resolution
	{
		public int width;
		public int height;
		public string name;
		
		public Resolution(int width, int height, string name)
		{
			this.width = width;
			this.height = height;
			this.name = name;
		}
	}
}
