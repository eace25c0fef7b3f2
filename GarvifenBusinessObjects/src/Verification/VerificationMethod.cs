namespace Garvifen.BusinessObjects.Verification
{
    /// <summary>
    /// A way of verifying the client that the server offers for a session.
    /// </summary>
    public class VerificationMethod
    {
    }

    /// <summary>
    /// A verification sent for one service of the client.
    /// </summary>
    public class UserServiceVerification
    {
    }
}
