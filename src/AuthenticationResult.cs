/*
 * The outcome of a login: Success, and a Message to show when it fails.
 */
namespace NorviBex
{
    public class AuthenticationResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
