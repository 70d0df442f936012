/*
 * Opens the example window once when this component starts.
 */
using UnityEngine;
using Soomla.Store;


namespace Soomla.Store.Example {
	public class Example : MonoBehaviour {
	
		void Start() {
			ExampleWindow.OpenWindow();
		}
	}
}
