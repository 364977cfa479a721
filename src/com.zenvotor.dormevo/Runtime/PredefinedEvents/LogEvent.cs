/*
 * Writes a message at each lifecycle hook to the Unity console, as text drawn near the controller,
 * or both. Start, update and end lines sit 0.15 above, at, and 0.15 below TextPosition so they
 * don't overlap. A skipped event logs all three, since the base OnSkip calls each hook.
 */
using UnityEngine;

namespace Dorretix
{
	[DormevoColor("#F0F8FF")]
	public class DormevoLogEvent : DormevoEvent
	{
		public string LogText = "";

		public bool LogToConsole;

		public bool LogToGame = true;

		[ConditionalShow("IsLoggingToGame")]
		public Color TextColor = Color.yellow;

		[ConditionalShow("IsLoggingToGame")]
		public Vector2 TextPosition = new Vector2(0f, 1f);

		public override void OnStart(float currentFrame)
		{
			LogStart(currentFrame);
		}

		public override void OnUpdate(float progression)
		{
			LogUpdate(progression);
		}

		public override void OnEnd()
		{
			LogEnd();
		}

		private void Log(string message, Vector2 offset)
		{
			if (LogToConsole)
			{
				Debug.Log(message);
			}
			if (LogToGame)
			{
				DebugUtils.DrawText(message, Controller.transform.position + (Vector3)TextPosition + (Vector3)offset, TextColor);
			}
		}

		private void LogStart(float currentFrame)
		{
			// Prints the frame to two decimals, so 12.5 shows as 12.50.
			Log(string.Format("OnStart [{0:0.00}]: {1}", currentFrame, LogText), new Vector2(0f, 0.15f));
		}

		private void LogUpdate(float progression)
		{
			Log(string.Format("OnUpdate [{0:0.00}]: {1}", progression, LogText), Vector2.zero);
		}

		private void LogEnd()
		{
			Log($"OnEnd: {LogText}", new Vector2(0f, -0.15f));
		}
	}
}
