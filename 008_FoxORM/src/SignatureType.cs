namespace Fox.ORM
{
  /// <summary>
  /// The numbers are stored and must not change. Visitor kinds use 1 and 2, and authoriser kinds
  /// use 11 and 12, with each handback one above its base value.
  /// </summary>
  public enum SignatureType
  {
        /// <summary>
        /// fixed vvalue not to change - generic uses will change
        /// </summary>
      Visitor = 1,
        /// <summary>
        /// fixed vvalue not to change - generic uses will change
        /// </summary>
      VisitorHandback = 2,


	  /// <summary>
        /// fixed vvalue not to change - generic uses will change
        /// </summary>
      Authoriser = 11,
        /// <summary>
        /// fixed vvalue not to change - generic uses will change
        /// </summary>
      AuthoriserHandback = 12,
      // Permit signature policies.
      None = 0,
      NoSignatureRequired = 0,
      Mandatory = 21,
      SignatureRequired = 21,
      OnceOnly = 22,
      SignatureRequiredWithSignature = 22
    }
}
