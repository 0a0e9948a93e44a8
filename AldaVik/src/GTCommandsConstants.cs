/*
 * Holds eighteen command names as public string constants, each spelled exactly like its
 * identifier. Because they are const, their values are copied at build time into every assembly
 * that reads them. Changing a value therefore means rebuilding those assemblies as well, or they
 * keep matching the old text.
 */
namespace AldaVik
{
	//GeoTrigger Command constants
	public static class GTCommandsConstants
	{
	  public const string GTLaunchApplication="GTLaunchApplication";
	  public const string GTDialNumber="GTDialNumber";
	  public const string GTIncomingCall="GTIncomingCall";
	  public const string GTScreenPower="GTScreenPower";
	  public const string GTScreenOrientation="GTScreenOrientation";
	  public const string GTSendKeys="GTSendKeys";
	  public const string GTPowerButton="GTPowerButton";
	  public const string GTVolume="GTVolume";
	  public const string GTTaskSwitch="GTTaskSwitch";
	  public const string GTRinger="GTRinger";
	  public const string GTRadioPower="GTRadioPower";
	  public const string GTMediaControl="GTMediaControl";
	  public const string GTWindowState="GTWindowState";
	  public const string GTControlPanel="GTControlPanel";
	  public const string GTActiveProfile="GTActiveProfile";
	  public const string GTSIP="GTSIP";
	  public const string GTChangeWallpaper="GTChangeWallpaper";
	  public const string GTSaveScreenShot="GTSaveScreenShot";
	}
}
