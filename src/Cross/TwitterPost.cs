/*
 * Holds the device_id and type key strings as constants.
 */
namespace Cross
{

public static class TwitterPost
{
  public const string DeviceId = "device_id";
  public const string Type = "type";
}

}
