// A plain stand-in for the Prime31 Etcetera alert plug-in: an alert is printed.
namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static void showAlert(string title, string message, string positiveButton)
		{
			UnityEngine.Engine.Log.WriteLine("Alert: " + title + " | " + message + " | [" + positiveButton + "]");
		}
	}
}
