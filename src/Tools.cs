/*
 * Static helpers in three groups. The first decrypts strings with DESC_.DecryptStaticData and
 * parses them as numbers, falling back to the type's maximum or to 0. The second converts between
 * DateTime and Unix-epoch milliseconds. The third measures directions between two transforms on
 * the horizontal XZ plane.
 */
using System;
using UnityEngine;

public class Tools
{
    /// <summary>
    /// 默认为MAX
    /// </summary>
    public static int getDecryptNumIntDefaultMax(string data)
    {
        string s = DESC_.DecryptStaticData(data);
        // Any parse exception, including one from a null result, leaves int.MaxValue as the value
        // returned.
        int retCode = int.MaxValue;
        try
        {
            retCode = int.Parse(s);
        }
        catch (Exception e)
        {

        }
        return retCode;
    }
    public static double getDecryptNumDoubleDefaultMax(string data)
    {
        string s = DESC_.DecryptStaticData(data);
        // The fallback is double.MaxValue when parsing fails.
        double retCode = double.MaxValue;
        try
        {
            retCode = double.Parse(s);
        }
        catch (Exception e)
        {

        }
        return retCode;
    }

    public static float getDecryptNumfloatDefaultMax(string data)
    {
        string s = DESC_.DecryptStaticData(data);
        // The fallback is float.MaxValue when parsing fails.
        float retCode = float.MaxValue;
        try
        {
            retCode = float.Parse(s);
        }
        catch (Exception e)
        {

        }
        return retCode;
    }
    public static int getDecryptNumIntDefaultMin(string data)
    {
        string s = DESC_.DecryptStaticData(data);
        // The fallback is 0, so unreadable data looks the same as a stored 0.
        int retCode = 0;
        try
        {
            retCode = int.Parse(s);
        }
        catch (Exception e)
        {
        }
        return retCode;
    }
    public static double getDecryptNumDoubleDefaultMin(string data)
    {
        string s = DESC_.DecryptStaticData(data);
        double retCode = 0;
        try
        {
            retCode = double.Parse(s);
        }
        catch (Exception e)
        {
        }
        return retCode;
    }

    public static float getDecryptNumfloatDefaultMin(string data)
    {
        string s = DESC_.DecryptStaticData(data);
        float retCode = 0;
        try
        {
            retCode = float.Parse(s);
        }
        catch (Exception e)
        {
        }
        return retCode;
    }


    public static long currentTimeMillis()
    {
        // Milliseconds since the Unix epoch in UTC; the cast drops the fraction.
        return (long)(DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
    }

    /// <summary>
    /// 完整时间转换成时间戳（毫秒）
    /// </summary>
    public static long TimeToMillis(int year, int month, int day, int hour, int minute, int mill)
    {

        // The sixth argument fills the seconds slot of the DateTime constructor. Example:
        // (1970,1,1,0,1,30) gives 90,000.
        return (long)(new System.DateTime(year, month, day, hour, minute, mill, DateTimeKind.Utc) - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
    }

    /// <summary>
    /// 从时间戳返回时间对象
    /// </summary>
    public static System.DateTime millisToDateTime(long millisTime)
    {
        System.DateTime dtStart = new System.DateTime(1970, 1, 1, 0, 0, 0);
        long lTime = dtStart.Ticks;
        // A DateTime tick is 100 ns, so one millisecond is 10,000 ticks.
        long ticks = lTime + millisTime * 10000;
        // Adds a fixed 8 hours. Example: 3,600,000 ms gives a time 9 hours after the epoch.
        return new DateTime(ticks).AddHours(8);
    }

    /// <summary>
    /// 计算朝向夹角
    /// </summary>
    public static float GetAngle(Transform self_, Transform target_)
    {
        // Heights are dropped so only the horizontal direction counts.
        Vector3 SelfWeapPos = new Vector3(self_.position.x, 0, self_.position.z);
        Vector3 TarPos = new Vector3(target_.position.x, 0, target_.position.z);
        Quaternion selfRot = self_.rotation;
        // An unsigned angle from 0 to 180 between the facing and the direction to the target; a
        // target straight ahead gives 0.
        float SelfWeapAngle = Vector3.Angle(TarPos - SelfWeapPos, selfRot * Vector3.forward);
        // Signed: positive when self faces to the right of the target, seen from above.
        return Vector3.Cross(TarPos - SelfWeapPos, selfRot * Vector3.forward).y < 0 ? -SelfWeapAngle : SelfWeapAngle;
    }

    /// <summary>
    /// 获取背后子弹朝向
    /// </summary>
    public static int GetDeadAngle(Transform self_, Transform target_)
    {
        // Returns 1 ahead, 2 behind, 3 right, 4 left, or 0. Tests run in order, so a direction on
        // a shared edge gets the earlier code.
        Vector3 SelfWeapPos = new Vector3(self_.position.x, 0, self_.position.z);
        Vector3 TarPos = new Vector3(target_.position.x, 0, target_.position.z);
        Vector3 toTarget = TarPos - SelfWeapPos;
        int dir = 0;
        // self_.forward is not flattened, so tilting self changes these angles.
        if (Vector3.Angle(toTarget, self_.forward) <= 50)
        {
            dir = 1;
        }
        // behind 
        else if (Vector3.Angle(toTarget, -self_.forward) <= 50)
        {
            dir = 2;
        }
        // right 
        else if (Vector3.Angle(toTarget, self_.right) <= 40)
        {
            dir = 3;
        }
        // left 
        else if (Vector3.Angle(toTarget, -self_.right) <= 40)
        {
            dir = 4;
        }
        return dir;
    }


    /// <summary>
    /// 获取背后子弹朝向
    /// </summary>
    public static int GetTargetAngle(Transform self_, Transform target_)
    {
        // Same codes as GetDeadAngle, but all four cones are 45°. A target 44° to the right gives
        // 1, and one at 46° gives 3.
        Vector3 SelfWeapPos = new Vector3(self_.position.x, 0, self_.position.z);
        Vector3 TarPos = new Vector3(target_.position.x, 0, target_.position.z);
        Vector3 toTarget = TarPos - SelfWeapPos;
        int dir = 0;
        if (Vector3.Angle(toTarget, self_.forward) <= 45)
        {
            dir = 1;
        }
        // behind 
        else if (Vector3.Angle(toTarget, -self_.forward) <= 45)
        {
            dir = 2;
        }
        // right 
        else if (Vector3.Angle(toTarget, self_.right) <= 45)
        {
            dir = 3;
        }
        // left 
        else if (Vector3.Angle(toTarget, -self_.right) <= 45)
        {
            dir = 4;
        }
        return dir;
    }
}
