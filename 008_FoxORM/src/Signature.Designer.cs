namespace Fox.ORM {
    using System;
    
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Signature")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Signature : global::System.Data.Objects.DataClasses.EntityObject {
        public static Signature CreateSignatureFromData(byte[] SignatureData, string SignatureType)
        {
            Signature NewSignatureData = new Signature()
            {
                SignatureId = System.Guid.NewGuid(),
                SignatureData = SignatureData,
                DateCreated = System.DateTime.Now,
                DeviceType = SignatureType
            };
            return NewSignatureData;
        }

        public static Signature CreateSignatureFromData(System.Guid SignatureId, byte[] SignatureData, string SignatureType)
        {
            Signature NewSignatureData = new Signature()
            {
                SignatureId = SignatureId,
                SignatureData = SignatureData,
                DateCreated = System.DateTime.Now,
                DeviceType = SignatureType
            };
            return NewSignatureData;
        }

        public static Signature CreateSignatureFromData(System.Windows.Media.Imaging.BitmapImage Image, string SignatureType)
        {
            byte[] imgBytes = FenraFen.ImageHelper.ConvertImageToByteArray(FenraFen.ImageHelper.BitmapImageToImage(Image), System.Drawing.Imaging.ImageFormat.Bmp);

            Signature NewSignatureData = new Signature()
            {
                SignatureId = System.Guid.NewGuid(),
                SignatureData = imgBytes,
                DateCreated = System.DateTime.Now,
                DeviceType = SignatureType
            };
            return NewSignatureData;
        }

        public static Signature CreateSignatureFromData(System.Guid SignatureId, System.Windows.Media.Imaging.BitmapImage Image, string SignatureType)
        {
            byte[] imgBytes = FenraFen.ImageHelper.ConvertImageToByteArray(FenraFen.ImageHelper.BitmapImageToImage(Image), System.Drawing.Imaging.ImageFormat.Bmp);

            Signature NewSignatureData = new Signature()
            {
                SignatureId = SignatureId,
                SignatureData = imgBytes,
                DateCreated = System.DateTime.Now,
                DeviceType = SignatureType
            };
            return NewSignatureData;
        }

        public System.Drawing.Bitmap PNGBitmap
        {
            get
            {
                if (this.DeviceType.Equals(SignatureDeviceType.TOPAZ.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    string sigstring = FenraFen.TopazSignatureHelper.GetSignatureStringFromSignatureData(this.SignatureData);
                    bool validationOverlayForWEB = false;
                    try
                    {
                        validationOverlayForWEB = System.Web.HttpContext.Current != null;
                    }
                    catch
                    {

                    }
                    return FenraFen.TopazSignatureHelper.GetBitmapFromSignatureData(sigstring, validationOverlayForWEB);
                }
                else if (this.DeviceType.Equals(SignatureDeviceType.InkCanvas.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return FenraFen.InkCanvasSignatureHelper.GetBitmapFromStrokeSignatureData(this.SignatureData);
                }
                else if (this.DeviceType.Equals(SignatureDeviceType.ImgBMP.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return FenraFen.InkCanvasSignatureHelper.GetBitmapFromImageSignatureData(this.SignatureData);
                }
                else if (this.DeviceType.Equals(SignatureDeviceType.EncImgPNG.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    var sAES = new FenraFen.SimpleAES();
                    byte[] unEncData = sAES.DecryptToBytes(this.SignatureData);
                    return FenraFen.InkCanvasSignatureHelper.GetBitmapFromImageSignatureData(unEncData);
                }
                else
                {
                    return null;
                }
            }
        }

        public byte[] PNGByteArray
        {
            get
            {
                byte[] pngByteArray = new byte[0];

                System.Drawing.Bitmap sigBitmap = this.PNGBitmap;
                if (sigBitmap != null)
                {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                    {
                        sigBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        sigBitmap.Dispose();
                        sigBitmap = null;
                        pngByteArray = stream.ToArray();
                    }
                }

                return pngByteArray; ;
            }
        }

        public System.Windows.Media.Imaging.BitmapImage PNGBitmapImage
        {
            get
            {
                System.Drawing.Bitmap sigBitmap = this.PNGBitmap;

                System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();

                if (sigBitmap != null)
                {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                    {
                        sigBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        if (stream.Length > 0)
                        {
                            stream.Position = 0;
                            bitmapImage.BeginInit();
                            bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                            bitmapImage.StreamSource = stream;
                            bitmapImage.EndInit();
                        }
                    }
                    sigBitmap.Dispose();
                }
                
                return bitmapImage;
            }
        }

        public string PNGBase64String
        {
            get
            {
                string EncodedData_Base64 = string.Empty;

                System.Drawing.Bitmap sigBitmap = this.PNGBitmap;

                if (sigBitmap == null)
                {
                    return EncodedData_Base64;
                }

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    sigBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

                    stream.Position = 0;

                    byte[] bytes = stream.ToArray();

                    EncodedData_Base64 = Convert.ToBase64String(bytes);

                    bytes = null;
                }

                return EncodedData_Base64;
            }
        }

        /// <summary>
        /// Create a new Signature object.
        /// </summary>
        /// <param name="signatureId">Initial value of the SignatureId property.</param>
        public static Signature CreateSignature(global::System.Guid signatureId) {
            Signature signature = new Signature();
            signature.SignatureId = signatureId;
            return signature;
        }
        /// <summary>
        /// There are no comments for Property SignatureId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid SignatureId {
            get {
                return this._SignatureId;
            }
            set {
                if ((this._SignatureId != value)) {
                    this.ReportPropertyChanging("SignatureId");
                    this._SignatureId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SignatureId");
                    this.ReportPropertyChanged("SignatureId");
                }
            }
        }
        private global::System.Guid _SignatureId;
        
        /// <summary>
        /// There are no comments for Property DateCreated in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DateCreated {
            get {
                return this._DateCreated;
            }
            set {
                this.ReportPropertyChanging("DateCreated");
                this._DateCreated = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DateCreated");
                this.ReportPropertyChanged("DateCreated");
            }
        }
        private Nullable<global::System.DateTime> _DateCreated;
        
        /// <summary>
        /// There are no comments for Property SignatureData in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SignatureData {
            get {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(this._SignatureData);
            }
            set {
                this.ReportPropertyChanging("SignatureData");
                this._SignatureData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "SignatureData");
                this.ReportPropertyChanged("SignatureData");
            }
        }
        private byte[] _SignatureData;
        
        /// <summary>
        /// There are no comments for Property DeviceType in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceType {
            get {
                return this._DeviceType;
            }
            set {
                this.ReportPropertyChanging("DeviceType");
                this._DeviceType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DeviceType");
                this.ReportPropertyChanged("DeviceType");
            }
        }
        private string _DeviceType;
    
        /// <summary>
        /// There are no comments for Users in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_User_Signature", "User")]
        public global::System.Data.Objects.DataClasses.EntityCollection<User> Users
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<User>("FoxModel.FK_User_Signature", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<User>("FoxModel.FK_User_Signature", "User", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for UserPermits in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermit_AuthoriserSignature", "UserPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserPermit> UserPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_AuthoriserSignature", "UserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_AuthoriserSignature", "UserPermit", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for UserPermits1 in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermit_Signature", "UserPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserPermit> UserPermits1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_Signature", "UserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_Signature", "UserPermit", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for VisitPermits in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermit_AuthoriserSignature", "VisitPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitPermit> VisitPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_AuthoriserSignature", "VisitPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_AuthoriserSignature", "VisitPermit", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for VisitPermits1 in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermit_LeadSignature", "VisitPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitPermit> VisitPermits1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_LeadSignature", "VisitPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_LeadSignature", "VisitPermit", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for VisitCompanyUserPermits in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_AuthoriserSignature", "VisitCompanyUserPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermit> VisitCompanyUserPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_AuthoriserSignature", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_AuthoriserSignature", "VisitCompanyUserPermit", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for VisitCompanyUserPermits1 in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_Signature", "VisitCompanyUserPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermit> VisitCompanyUserPermits1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_Signature", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_Signature", "VisitCompanyUserPermit", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for CompanyPermits in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_AuthoriserSignature", "CompanyPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<CompanyPermit> CompanyPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_AuthoriserSignature", "CompanyPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_AuthoriserSignature", "CompanyPermit", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for CompanyPermits1 in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_LeadSignature", "CompanyPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<CompanyPermit> CompanyPermits1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_LeadSignature", "CompanyPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_LeadSignature", "CompanyPermit", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for UserPermitSignatures in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitSignature_Signature", "UserPermitSignature")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserPermitSignature> UserPermitSignatures
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<UserPermitSignature>("FoxModel.FK_UserPermitSignature_Signature", "UserPermitSignature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<UserPermitSignature>("FoxModel.FK_UserPermitSignature_Signature", "UserPermitSignature", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for VisitCompanyUserPermitSignatures in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitSignature_Signature", "VisitCompanyUserPermitSignature")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermitSignature> VisitCompanyUserPermitSignatures
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermitSignature>("FoxModel.FK_VisitCompanyUserPermitSignature_Signature", "VisitCompanyUserPermitSignature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermitSignature>("FoxModel.FK_VisitCompanyUserPermitSignature_Signature", "VisitCompanyUserPermitSignature", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for VisitPermitSignatures in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitSignature_Signature", "VisitPermitSignature")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitPermitSignature> VisitPermitSignatures
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<VisitPermitSignature>("FoxModel.FK_VisitPermitSignature_Signature", "VisitPermitSignature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<VisitPermitSignature>("FoxModel.FK_VisitPermitSignature_Signature", "VisitPermitSignature", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for CompanyPermitSignatures in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitSignature_Signature", "CompanyPermitSignature")]
        public global::System.Data.Objects.DataClasses.EntityCollection<CompanyPermitSignature> CompanyPermitSignatures
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<CompanyPermitSignature>("FoxModel.FK_CompanyPermitSignature_Signature", "CompanyPermitSignature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<CompanyPermitSignature>("FoxModel.FK_CompanyPermitSignature_Signature", "CompanyPermitSignature", value);
                }
            }
        }
    }
}
