/*
 * Open hands the serialized Android URL to Application.OpenURL.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {

   [SerializeField] string androidURL = string.Empty;
   [SerializeField] string iPhoneURL = string.Empty;

   public void Open()
   {
      //Android がデバイスの場合はこっち
      Application.OpenURL (androidURL);
   }
    
}
