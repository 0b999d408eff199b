/*
 * Holds a user's email and name as two plain settable strings.
 */
namespace Fentedor.Revit.Web.Select
{
    public class UserDetails : IUserDetails
    {
        public string Email { get; set; }

        public string Name { get; set; }
    }
}
