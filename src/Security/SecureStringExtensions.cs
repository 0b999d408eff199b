/*
 * Converts a SecureString to a managed string by copying it into an unmanaged BSTR and reading
 * that back. The finally block zeroes and frees the BSTR even if reading fails.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml.Serialization;

namespace Fentedor.Revit.Security
{
    public static class SecureStringExtensions
    {
        public static string GetString(this SecureString secureString)
        {
            var unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Marshal.SecureStringToBSTR(secureString);
                return Marshal.PtrToStringBSTR(unmanagedString);
            }
            finally
            {
                // The pointer stays IntPtr.Zero when SecureStringToBSTR throws, so nothing is
                // freed in that case.
                if (unmanagedString != IntPtr.Zero)
                    Marshal.ZeroFreeBSTR(unmanagedString);
            }
        }
    }
}
