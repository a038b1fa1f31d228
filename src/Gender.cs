/// <summary>
/// Game's player's gender.
/// </summary>
public enum Gender
{
    /// <summary>
    /// UNKNOW is 0, the value of an unset field.
    /// </summary>
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}
