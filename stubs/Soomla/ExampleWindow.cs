// Stand-in for the in-app store plug-in's sample window (Soomla.Store.Example.ExampleWindow).
// There is no store: OpenWindow prints that the sample window is open, and nothing can be bought.
using UnityEngine;

namespace Soomla.Store.Example
{
	public static class ExampleWindow
	{
		public static void OpenWindow ()
		{
			Engine.Print ("[store] example window opened; nothing is for sale");
		}
	}
}
