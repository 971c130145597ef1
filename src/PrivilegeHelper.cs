/*
 * Answers whether a Windows identity belongs to a built-in role, either for credentials that are
 * first logged on through WindowsLoginHelper or for the identity the code is running as. Every
 * check goes through CheckIdentityRights, which wraps WindowsPrincipal.IsInRole and turns any
 * exception into a logged false. Callers therefore never see an exception from the role test
 * itself, and a false result can mean either that the role is missing or that the check failed.
 * When the current identity lacks a role, every built-in role is written to the info trace to show
 * which ones it does hold.
 */
using System;
using System.Security.Principal;
using Sage.Diagnostics;
using System.Resources;



namespace Sage.Security
{
    public class PrivilegeHelper
    {

        #region Public Methods

        static public bool DoesUserHaveRights(string domainName, string userName, string password, WindowsBuiltInRole role)
        {
            bool hasRights = false;

            // This returns null when the logon fails or the identity cannot be built, and that
            // case yields false rather than an error.
            WindowsIdentity loginIdentity = WindowsLoginHelper.GetWindowsIdentity(userName, domainName, password);

            if (loginIdentity != null)
            {
                hasRights = CheckIdentityRights(loginIdentity, role);
            }

            return hasRights;
        }

        static public bool DoesCurrentUserHaveRights(WindowsBuiltInRole role)
        {
            bool hasRights = false;

            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();

            hasRights = CheckIdentityRights(currentIdentity, role);
            // Only a negative result triggers the dump, so a successful check writes nothing to
            // the trace.
            if (hasRights == false)
            {
                // if this fails, let's dump some useful stuff to see which rights we do have.
                DumpRights(currentIdentity);
            }

            return hasRights;
        }

        static public void DumpRights(WindowsIdentity identity)
        {
            // Every WindowsBuiltInRole value is tested and logged, one trace line per role,
            // whether the identity holds it or not.
            Array roles = System.Enum.GetValues(typeof(WindowsBuiltInRole));
            foreach (WindowsBuiltInRole wbir in roles)
            {
                bool hasRights = CheckIdentityRights(identity, wbir);
                if (hasRights == true)
                {
                    // dump this role as true.
                    DumpRole(identity, wbir, true);
                }
                else
                {
                    // dump this role as false.
                    DumpRole(identity, wbir, false);
                }
            }
        }

        static private void DumpRole(WindowsIdentity identity, WindowsBuiltInRole role, bool hasRights)
        {
            // The null check lets DumpRole report a missing identity instead of failing on
            // identity.Name.
            if (identity != null)
            {
                if (hasRights)
                {
                    string message = String.Format("User '{0}' has rights for the '{1}' role.",
                        identity.Name, role);
                    InfoTrace.WriteLine(null, message);
                }
                else
                {
                    string message = String.Format("User '{0}' does not have rights for the '{1}' role.",
                        identity.Name, role);
                    InfoTrace.WriteLine(null, message);
                }
            }
            else
            {
                InfoTrace.WriteLine(null, "Cannot dump role because identity is null.");
            }
        }


        /// <summary>
        /// This is shorthand for the Administrator role check, so a failed check also dumps all
        /// role memberships.
        /// </summary>
        static public bool DoesCurrentUserHaveAdminRights()
        {
            return PrivilegeHelper.DoesCurrentUserHaveRights(WindowsBuiltInRole.Administrator);
        }
        #endregion

        #region Private Methods

        static private bool CheckIdentityRights(WindowsIdentity identity, WindowsBuiltInRole role)
        {
            bool hasRights = false;
            try
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                if (principal.IsInRole(role))
                {
                    hasRights = true;
                }
            }
            catch (System.Security.SecurityException se)
            {
                string message = String.Format("Could not check security rights for user '{0}': {1}.", identity.Name, se.ToString());
                ErrorTrace.WriteLine(null, message);
            }
            catch(System.Exception exc)
            {
                string message = String.Format("Could not check security rights for user {0}: {1}", identity.Name, exc.ToString());
                ErrorTrace.WriteLine(null, message);
            }
            // The result stays false both when the role is absent and when either catch block ran.
            return hasRights;
        }


        #endregion
    }
}
