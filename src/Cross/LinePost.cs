/*
 * Constant string keys for the device_id and type fields.
 */
namespace Cross
{

public static class LinePost
{
  public const string DeviceId = "device_id";
  public const string Type = "type";
}

}
