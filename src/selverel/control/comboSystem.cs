using UnityEngine;

namespace selverel.control
{
		/// <summary>
		/// Detects keys pressed in order, each within inBetweenTime (0.2 s) of the last.
		/// </summary>
		public class comboSystem
		{
				public KeyCode[] keys;	
				public int index;
				public float inBetweenTime;
				public float lastKeyPressTime;
		
				public comboSystem (KeyCode[] comboKeys)
				{
						index = 0;
						inBetweenTime = 0.2f;
						lastKeyPressTime = 0.0f;
						keys = comboKeys;
				}
		
				public bool check ()
				{
						// A gap longer than 0.2 s resets the sequence and the clock, so a press in
						// this frame or a later one starts the combo.
						if (Time.time > lastKeyPressTime + inBetweenTime) {
								index = 0;
								lastKeyPressTime = Time.time;
						}
						if (index < keys.Length) {
								if (Input.GetKeyDown (keys [index])) {
										lastKeyPressTime = Time.time;
										++index;
										// After the last key the index wraps to 0 so the combo can
										// fire again.
										if (index >= keys.Length) {
												index = 0;
												return true;
										}
										return false;
								}
								return false;
						}
						return false;
				}
		}
}
