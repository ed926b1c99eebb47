/*
 * Declares no members, so an instance carries no data.
 */
namespace HttpTransport
{
    public class BaseCode
    {
    }
}
