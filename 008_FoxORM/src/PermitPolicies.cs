namespace Fox.ORM
{
    /// <summary>
    /// How many counter-signatures a permit's minimum asks for.
    /// </summary>
    public enum MinimumCounterSignatureType { None = 0, DirectCounterSignature = 1 }

    /// <summary>
    /// A permit's authorisation policy; the values are those of the SignatureType policies.
    /// </summary>
    public enum AuthorisationType { NoAuthorisationRequired = 0, AuthorisationRequired = 21, AuthorisationRequiredWithSignature = 22 }

    /// <summary>
    /// The kind of a signature held on a permit.
    /// </summary>
    public enum CompanyPermitSignatureTypes { Acceptance = 1, HandbackAcceptance = 2, Authorisation = 11, HandbackAuthorisation = 12 }

    /// <summary>
    /// Permit status bounds as the permit queries use them; the values are CompanyPermitStatus's.
    /// </summary>
    public enum PermitStatuses { denied = 0, revoked = 0, authorised = 21, active = 51 }
}
