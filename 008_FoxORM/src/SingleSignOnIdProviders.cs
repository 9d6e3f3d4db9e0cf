using System;
using System.Linq;

namespace Fox.ORM
{
  /// <summary>
  /// The numbers from 1 to 5 are stored keys for each provider. SAML 1.1 and SAML 2.0 messages
  /// cannot interoperate, so SAML1 and SAML2 need separate handling and cannot be merged into one
  /// value. ADFS and Shibboleth both issue claims based on SAML, so they may share SAML handling
  /// while keeping their own values. GoogleAPI works from a client_secrets.json file of OAuth
  /// client credentials and does not use SAML, so the SAML bindings in
  /// SingleSignOnIdProviderBindings do not apply to it. New providers should take the next unused
  /// number, and no existing value should be renumbered.
  /// </summary>
  public enum SingleSignOnIdProviders
  {
        /// <summary>
        /// Security Assertion Markup Language (SAML) is an OASIS standard that allows identity providers (IdP) to pass authorization credentials to service providers (SP), thus enabling the use of single sign-on (SSO) for Web-based authentication and authorization.
        /// Version 1.1
        /// </summary>
    SAML1 = 1,

        /// <summary>
        /// SAML
        /// Version 2 of SAML merges the functionality of Secure Authentication and Authorization Service protocols with those of the Shibboleth project from Internet2, which was available for open-source download in early 2004.[6] Version 2.0 of SAML is significantly different from the 1.x versions. In fact, to use a development metaphor, SAML 2.0 is described by the standards committee as a superset of SAML 1.1,[4] with syntactic and semantic differences, which make it impossible for SAML 1.1 and 2.0 applications to communicate with one another, or interoperate.
        /// </summary>
    SAML2 = 2,

        /// <summary>
        /// Active Directory Federation Services (ADFS), formerly known as Active Directory Federation Server, and known as Active Directory Federation Services (AD FS) beginning in Windows Server 2008, is a service in Microsoft Windows Server operating systems which allows the sharing of identity information (claims) outside the boundaries of a company or organizational network. It is a Security Token Service (STS) which issues security tokens containing claims. ADFS uses an Active Directory (AD) based database to look up identities, and can query AD for attributes to populate claims.
        /// The purpose of ADFS is to allow Single-Sign-On (SSO) with applications. In the most common scenario a user logs in to a first web site with a username and password stored in its local AD directory, and is then automatically signed in to a second web site. The second web site understands claims from its trusted partner, the first web site, and interprets those claims in an application specific way.
        /// </summary>
    ADFS = 3,

        /// <summary>
        /// Shibboleth is a single sign-on log-in system for computer networks and the Internet. It allows people to sign in using just one identity to various systems, and is based on SAML (Security Assertion Markup Language).
        /// It allows sites to make informed authorization decisions for individual access of protected online resources in a privacy-preserving manner.
        /// It is designed as a low level component for inter-organizational federations or resource sharing among communities. 
        /// </summary>
    Shibboleth = 4,

        /// <summary>
        /// Pretty Simple
        /// Define client_secrets.json
        /// </summary>
    GoogleAPI = 5
  }
}
