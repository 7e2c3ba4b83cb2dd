/// <summary>
/// Settings of the Android build: the store package and the feedback mail's subject and version.
/// </summary>
public class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.airstuntsflyingsimulator";
	public const string EMAIL_SUBJECT = "Rickshaw driving feedback";
	public const string EMAIL_VERSION = "1.0";
}
