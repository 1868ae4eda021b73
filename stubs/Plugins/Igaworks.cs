// Stand-in for the IGAWorks Android plugin (IgaworksUnityAOS.IgaworksUnityPluginAOS): a plain
// stand-in, not the SDK; it prints what it is asked.
using UnityEngine;

namespace IgaworksUnityAOS {

	public static class IgaworksUnityPluginAOS {

		public static void InitPlugin(){
			Debug.Log("IGAWorks.InitPlugin");
		}

		public static class Common {
			public static void startApplication(){
				Debug.Log("IGAWorks.Common.startApplication");
			}
			public static void startSession(){
				Debug.Log("IGAWorks.Common.startSession");
			}
		}
	}
}
