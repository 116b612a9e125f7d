/*
 * Wraps a MobileUserIdentity as an IPrincipal with no roles, giving each authenticated
 * construction a fresh session Guid and anonymous ones Guid.Empty.
 */
using System;
using System.Security.Principal;

namespace MoDel.Security
{
	public class MobileUserPrincipal : IPrincipal
	{
		public MobileUserPrincipal(MobileUserIdentity user)
		{
			Identity = user;
			SessionId = user.IsAuthenticated ? Guid.NewGuid() : Guid.Empty;
		}


		#region IPrincipal Members

		public bool IsInRole(string role) => false;

		public IIdentity Identity { get; }

		#endregion

		public Guid SessionId { get; }
	}
}
