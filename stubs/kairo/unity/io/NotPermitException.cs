// Stand-in for the kairo framework's NotPermitException (kairo.unity.io): the app may not run; DisplayMessage says why.
namespace kairo.unity.io {
	public class NotPermitException : System.Exception {

		public string DisplayMessage { get; private set; }

		public NotPermitException(string displayMessage) : base(displayMessage) {
			DisplayMessage = displayMessage;
		}
	}
}
