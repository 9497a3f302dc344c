/*
 * Constant string keys: device_id, user_facebook_id, receive_facebook_id, row_id and type.
 */
namespace Cross
{

public static class FacebookPost
{
  public const string DeviceId = "device_id";
  public const string UserFacebookId = "user_facebook_id";
  public const string ReceiveFacebookId = "receive_facebook_id";
  public const string RowId = "row_id";
  public const string Type = "type";
}

}
