// Stand-in for the Standard Assets blur camera effect (UnityStandardAssets.ImageEffects.Blur).
// Nothing is rendered; the effect keeps its strength in iterations.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Blur : MonoBehaviour
	{
		public int iterations;
	}
}
