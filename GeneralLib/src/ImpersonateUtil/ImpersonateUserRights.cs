/*
 * Wraps a token handle so the runtime releases it through CloseHandle, treating zero and minus one
 * as invalid.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Security.Principal;
using System.Security.Permissions;

namespace GeneralLib.ImpersonateUtil
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class ImpersonateUserRights : IDisposable
    {
        // Safe handle型継承
        public sealed class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            /// <summary>
            /// Passing true marks the handle as owned, so ReleaseHandle runs on dispose or
            /// finalization.
            /// </summary>
            public SafeTokenHandle() : base(true)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
            )]
            protected override bool ReleaseHandle()
            {
                // CloseHandle's result is returned as the release outcome.
                return CloseHandle(handle);
            }
        }
    }
}
