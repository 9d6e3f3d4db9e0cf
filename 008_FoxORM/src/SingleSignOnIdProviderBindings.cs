using System.Linq;

namespace Fox.ORM
{
  /// <summary>
  /// Value 1 is not used, so the stored number for a binding must not be taken as a position in a
  /// list.
  /// </summary>
  public enum SingleSignOnIdProviderBindings
  {
        /// <summary>
        /// Sends an AuthnRequest using the HTTP-Redirect binding.
        /// First time loggin in, may be automatic from then as it can be a persisted cookie
        /// </summary>
      Redirect = 0,

                /// <summary>
                /// Sends an AuthnRequest using the HTTP-POST binding.
                /// </summary>
      POST = 2,

        /// <summary>
        /// Sends an AuthnRequest using the HTTP-Artifact binding.
        /// </summary>
      Artifact = 3
  }
}
