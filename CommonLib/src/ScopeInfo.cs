/*
 * Groups a domain, its managed scope, a user name, a domain controller and a table of managing
 * admins into one mutable object. Each property reads and writes its backing field directly.
 */
using System.Data;

namespace CommonLib
{
   public class ScopeInfo
   {
      string domainName;
      string managedScope;
      string userName;
      string domainController;
      /// <summary>
      /// The setter stores the reference it is given without copying it, so later edits to that
      /// table show up here.
      /// </summary>
      DataTable managingAdmins;

      public string DomainName
      {
         get { return domainName; }
         set { domainName = value; }
      }

      public string ManagedScope
      {
         get { return managedScope; }
         set { managedScope = value; }
      }

      public string UserName
      {
         get { return userName; }
         set { userName = value; }
      }

      public string DomainController
      {
         get { return domainController; }
         set { domainController = value; }
      }

      public DataTable ManagingAdmins
      {
         get { return managingAdmins; }
         set { managingAdmins = value; }
      }
   }
}
