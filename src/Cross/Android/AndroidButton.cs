using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// Runs Execute when KeyCode is released; the Android back key (Escape) unless set. A disabled
	/// component does not listen.
	/// </summary>
	public abstract class AndroidButton : MonoBehaviour
	{
		private KeyCode keyCode = KeyCode.Escape;

		public KeyCode KeyCode
		{
			get { return keyCode; }
			set { keyCode = value; }
		}

		protected void Update()
		{
			if (Input.GetKeyUp(keyCode)) {
				Execute();
			}
		}

		protected abstract void Execute();
	}
}
