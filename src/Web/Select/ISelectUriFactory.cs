/*
 * Declares how Select page addresses are built; every method returns a relative Uri unless the
 * caller passes another UriKind, and three methods take an integer system or project id.
 */
using System;

namespace Fentedor.Revit.Web.Select {
    public interface ISelectUriFactory {
        Uri GetAuthenticationUri(UriKind uriKind = UriKind.Relative);
        Uri GetForgottenPasswordUri(UriKind uriKind = UriKind.Relative);
        Uri GetModelUri(int systemId, UriKind uriKind = UriKind.Relative);
        Uri GetPrintSystemUri(int systemId, UriKind uriKind = UriKind.Relative);
        Uri GetProjectDetailsUri(int projectId, UriKind uriKind = UriKind.Relative);
        Uri GetProjectsUri(UriKind uriKind = UriKind.Relative);
        Uri GetSignUpUri(UriKind uriKind = UriKind.Relative);
        Uri GetUserDetailsUri(UriKind uriKind = UriKind.Relative);
    }
}
