namespace Dorretix
{
	[DormevoColor("#FF4500")]
	public class DormevoErrorEvent : DormevoLogEvent
	{
		public DormevoErrorEvent()
		{
			base.LogText = "Corrupted Data";
			base.LogToConsole = true;
			base.TextColor = Colors.OrangeRed;
		}
	}
}
