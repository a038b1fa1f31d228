/// <summary>
/// Game's gun type.
/// Game's gun is divided into three channels, each a dual property, click rate category and attack power categories
/// </summary>
public enum enGunInfoType
{
	Gun_Type_1 = 1,
	Gun_Type_2 = 2,
	Gun_Type_3 = 3,
	/// <summary>
	/// Types start at 1, so Gun_num, 4, is one past the last type.
	/// </summary>
	Gun_num = 4
}
