/*
 * Exposes a user's email and name as read-only strings.
 */
namespace Fentedor.Revit.Web.Select {
    public interface IUserDetails {
        string Email { get; }
        string Name { get; }
    }
}
