using UnityEngine;

namespace Host
{
	/// <summary>The scene registry: the code that builds each scene's objects when it loads.</summary>
	public static partial class Scenes
	{
		public static void RegisterAll ()
		{
			Engine.RegisterScene ("Logo", Logo);
			Engine.RegisterScene ("qby", Menu);
			Engine.RegisterScene ("Menu-Box1", MenuBox);
			Engine.RegisterScene ("NewLevelTemplate", LevelTemplate);
			Engine.RegisterScene ("Survive", Survive);
			Engine.RegisterScene ("NewLevel11", () => WaveLevel (11));
			Engine.RegisterScene ("NewLevel12", () => WaveLevel (12));
			Engine.RegisterScene ("NewLevel13", () => WaveLevel (13));
			Engine.RegisterScene ("NewLevel14", () => WaveLevel (14));
		}
	}
}
