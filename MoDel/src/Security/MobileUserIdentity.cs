/*
 * Holds the signed-in mobile user's account data as an IIdentity, with DataMember attributes
 * naming and ordering the members for serialization. The identity counts as authenticated exactly
 * when Username is non-empty, because Name returns Username. SecHash supplies the key bytes that
 * EntityEncryption uses for a signed-in user's vehicles. The members without DataMember, such as
 * PasswordHash and the two flags, carry no serialization names.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

namespace MoDel.Security
{
	public class MobileUserIdentity : IIdentity
	{
		#region Properties

		[DataMember(IsRequired = true, Name = "Id", Order = 0)]
		public virtual long Id { get; set; }

		/// <summary>
		/// The setter is internal, so only this assembly can set the username and with it the
		/// authenticated state.
		/// </summary>
		[DataMember(Name = "Username", Order = 2)]
		public virtual string Username { get; internal set; }

        [DataMember(Name = "AccountId", Order = 3)]
        public long? AccountId { get; set; }

        [DataMember(Name = "IsLocked", Order = 4)]
		public virtual bool IsLocked { get; set; }

		[DataMember(Name = "LockReason", Order = 5)]
		public virtual string LockReason { get; set; }

		[DataMember(Name = "IsEnabled", Order = 6)]
		public virtual bool IsEnabled { get; set; }

		[DataMember(Name = "LastAccessed", Order = 7)]
		public virtual DateTime? LastAccessed { get; set; }

		[DataMember(Name = "FailedPasswords", Order = 8)]
		public virtual int FailedPasswords { get; set; }

		[DataMember(Name = "LastPasswordChange", Order = 9)]
		public virtual DateTime? LastPasswordChange { get; set; }

		[DataMember(Name = "LastLockoutDate", Order = 10)]
		public virtual DateTime? LastLockoutDate { get; set; }

		[DataMember(Name = "LastLogin", Order = 11)]
		public virtual DateTime? LastLogin { get; set; }

		[DataMember(Name = "LastFailedLogin", Order = 12)]
		public virtual DateTime? LastFailedLogin { get; set; }

		[DataMember(Name = "FirstName", Order = 13)]
		public virtual string FirstName { get; set; }

		[DataMember(Name = "LastName", Order = 14)]
		public virtual string LastName { get; set; }

		[DataMember(Name = "CultureName", Order = 15)]
		public virtual string CultureName { get; set; }

		[DataMember(Name = "Email", Order = 16)]
		public virtual string Email { get; set; }

		[DataMember(Name = "Guid", Order = 17)]
		public virtual Guid Guid { get; set; }

		[DataMember(Name = "Created", Order = 18)]
		public virtual DateTime? Created { get; set; }

		[DataMember(Name = "Modified", Order = 19)]
		public virtual DateTime? Modified { get; set; }

		[DataMember(Name = "Telephone", Order = 20)]
		public virtual string Telephone { get; set; }

		[DataMember(Name = "PinCode", Order = 21)]
		public virtual string PinCode { get; set; }

		[DataMember(Name = "AgreeToTerms", Order = 22)]
		public virtual bool? AgreeToTerms { get; set; }

		/// <summary>
		/// EntityEncryption.GetUserSecurityHash uses this string's UTF-8 bytes as an AES key, so
		/// changing it makes data encrypted under the old value unreadable.
		/// </summary>
		[DataMember(Name = "SecHash", Order = 23)]
		public virtual string SecHash { get; set; }

		[DataMember(Name = "SessionId", Order = 24)]
		public virtual Guid? SessionId { get; set; }

		public string AuthenticationType => "Xamarin";

		/// <summary>
		/// False for a null or empty Username; a whitespace-only username still counts as
		/// authenticated.
		/// </summary>
		public bool IsAuthenticated => !string.IsNullOrEmpty(Name);

		[DataMember(Name = "PhotoGuid", Order = 24)]
		public virtual Guid? PhotoGuid { get; set; }

		[DataMember(Name = "SecurityKey", Order = 25)]
		public virtual string SecurityKey { get; set; }

        [DataMember(Name = "PublicToken", Order = 26)]
        public virtual string PublicToken { get; set; }

        [DataMember(Name = "AgentFullName", Order = 27)]
        public virtual string AgentFullName { get; set; }

        #region Non Properties (OO-only, non-XF/Serializable)

        public string Name => Username;

		/// <summary>
		/// With LastName blank it returns FirstName alone; otherwise it joins the two with one
		/// space, so "A" and "B" give "A B". The setter discards the value.
		/// </summary>
		public virtual string FullName
		{
			get
			{
				if (string.IsNullOrWhiteSpace(LastName)) return FirstName;

				return FirstName + " " + LastName;
			}
			set { }
		}

		//This should be OO-only, not serializable/XF
		public PasswordHash PasswordHash { get; set; }


		public bool ShouldValidateUserData { get; set; }

        public bool OfflineAuthorized { get; set; }

        #endregion

		#endregion

		public MobileUserIdentity() { }
	}
}
