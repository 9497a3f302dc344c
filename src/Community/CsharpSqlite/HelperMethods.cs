/*
 * Medium-trust check that unconditionally answers false, whatever the environment.
 */
using System.Security;

namespace Community.CsharpSqlite
{
  internal static class HelperMethods
  {
    public static bool IsRunningMediumTrust()
    {
      return false;
    }
  }
}
