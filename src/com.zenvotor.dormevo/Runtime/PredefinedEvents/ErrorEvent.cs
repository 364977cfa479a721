/*
 * A log event preset with a fixed message, console output and orange-red text.
 */
namespace Dorretix
{
	[DormevoColor("#FF4500")]
	public class DormevoErrorEvent : DormevoLogEvent
	{
		public DormevoErrorEvent()
		{
			LogText = "Corrupted Data";
			LogToConsole = true;
			TextColor = Colors.OrangeRed;
		}
	}
}
