/*
 * Authentication payload shapes. SessionTokenInfo uses public fields whose names match its JSON
 * keys, including the underscored _embedded and _links that hold nested user and link classes.
 * OktaTokens holds a token set under snake_case names, and OktaTokensRoot pairs it with
 * zalbetor_token.
 */
using Newtonsoft.Json;
using System;

namespace SelsaRix.GarmeTia.Models
{
    public class SessionTokenInfo
    {
		/// <summary>
		/// The nested class is spelled Embeded, but binding uses the field name _embedded.
		/// </summary>
		public class Embeded {
			public class User
			{
				/// <summary>
				/// This nested Profile is separate from Models.User.Profile and holds only login,
				/// names, locale and time zone.
				/// </summary>
				public class Profile
				{
					public string login;
					public string firstName;
					public string lastName;
					public string locale;
					public string timeZone;
				}
				public string id;
				public string passwordChanged;
				public Profile profile;
			}
			public User user;
		}

		public class Links {
			public class Cancel {
				public class Hints {
					public string[] allow;
				}
				public string href;
				public Hints hints;
			}
			public Cancel cancel;
		}

		public DateTime expiresAt;
		public string status;
		public string sessionToken;
		public Embeded _embedded;
		public Links _links;
	}
	
    /// <summary>
    /// ResponseMetadata and ResponseImportError have no access modifier, so they are internal to
    /// this assembly.
    /// </summary>
    class ResponseMetadata
    {
		public string detailMessage;
		public string error;
    }
	class ResponseImportError
	{
		public DateTime timestamp;
		public string status;
		public string error;
		public ResponseMetadata metadata;
		public string exception;
		public string message;
		public string path;
	}
	

	public class OktaTokens
	{
		public string token_type
		{
			get;
			set;
		}

		public int expires_in
		{
			get;
			set;
		}
		public string access_token
		{
			get;
			set;
		}

		public string refresh_token
		{
			get;
			set;
		}

		public string scope
		{
			get;
			set;
		}

		public string id_token
		{
			get;
			set;
		}
	}

	public class OktaTokensRoot
	{
		public OktaTokens oktaTokens
		{
			get;
			set;
		}

		public string zalbetor_token
		{
			get;
			set;
		}
	}
}
