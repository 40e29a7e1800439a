/// <summary>
/// Four mail states: LocalReadAll is 0 and the default, and None is last at 3.
/// </summary>
public enum MailState{
	LocalReadAll,
	UnReadMail,
	NewMail,
	None
}
