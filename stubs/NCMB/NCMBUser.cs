// Stands in for the NIFTY Cloud mBaaS (NCMB) SDK's NCMBUser. SignUpAsync keeps the user and calls
// back at once: no error, or an NCMBException when the UserName is already signed up.
using System.Collections.Generic;
using UnityEngine;

namespace NCMB {
	public class NCMBUser : NCMBObject {
		static readonly List<NCMBUser> signedUp = new List<NCMBUser>();

		public NCMBUser() : base("user"){}

		public string UserName { get { return (string)this["userName"]; } set { this["userName"] = value; } }
		public string Email { get { return (string)this["mailAddress"]; } set { this["mailAddress"] = value; } }
		public string Password { get { return (string)this["password"]; } set { this["password"] = value; } }

		public void SignUpAsync(NCMBCallback callback){
			NCMBException error = null;
			if(signedUp.Exists(u => u.UserName == UserName)){
				error = new NCMBException("userName '" + UserName + "' is already taken");
			}else{
				signedUp.Add(this);
			}
			Debug.Log("NCMB stand-in: sign up " + UserName + (error == null ? "" : " failed: " + error.Message));
			if(callback != null)callback(error);
		}
	}
}
