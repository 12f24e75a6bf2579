using Model;

namespace BriroRex
{
    /// <summary>
    /// The signed-in user of this client. Login fills it, a firm change updates it, and logout
    /// replaces it with a fresh modUser; every service call sends it (LdCustomBehavior).
    /// </summary>
    public class User
    {
        public static modUser _Current = new modUser();
    }
}
