/*
 * Wraps stored procedures whose names cover rule records with per-category cutoff values, rule and
 * privacy-level assignments for visit user types, document types, permits and custom field types,
 * data-controller flags, redaction runs and device media mappings. What each procedure does is
 * defined in the database; each method here only packages its input arguments as ObjectParameters,
 * with a typed null for a missing value, and calls ExecuteFunction at once. Methods returning int
 * give back ExecuteFunction's affected-row count, methods returning ObjectResult stream the
 * procedure's rows, and output values come back through ObjectParameter objects that the caller
 * creates and passes in.
 */
using System;
using System.Data.Objects;

namespace Fox.ORM
{
    public partial class BriroTo : ObjectContext
    {
        /// <summary>
        /// No arguments. The procedure runs when this method is called, and the RuleDetails rows it
        /// returns can be enumerated a single time.
        /// </summary>
        public ObjectResult<RuleDetails> ReadRuleDetails()
        {
            return ExecuteFunction<RuleDetails>("ReadRuleDetails");
        }
    
        /// <summary>
        /// All eighteen cutoff arguments are nullable ints, so a swapped pair still compiles and
        /// sends the wrong cutoff. Named arguments at call sites keep them apart, and each missing
        /// cutoff becomes an int-typed NULL.
        /// </summary>
        public int AddOrAmendRule(string description, Nullable<int> nameCutoff, Nullable<int> nationalityCutoff, Nullable<int> notesCutoff, Nullable<int> titleCutoff, Nullable<int> genderCutoff, Nullable<int> companyCutoff, Nullable<int> imageCutoff, Nullable<int> signatureCutoff, Nullable<int> emailCutoff, Nullable<int> phoneCutoff, Nullable<int> customCutoff, Nullable<int> customSensitiveCutoff, Nullable<int> permitCutoff, Nullable<int> permitSensitiveCutoff, Nullable<int> documentCutoff, Nullable<int> documentSensitiveCutoff, Nullable<int> archiveCutoff, Nullable<int> passCutoff)
        {
            // Only a null description turns into a typed NULL; any other text goes to the
            // procedure unchanged.
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var nameCutoffParameter = nameCutoff.HasValue ?
                new ObjectParameter("NameCutoff", nameCutoff) :
                new ObjectParameter("NameCutoff", typeof(int));
    
            var nationalityCutoffParameter = nationalityCutoff.HasValue ?
                new ObjectParameter("NationalityCutoff", nationalityCutoff) :
                new ObjectParameter("NationalityCutoff", typeof(int));
    
            var notesCutoffParameter = notesCutoff.HasValue ?
                new ObjectParameter("NotesCutoff", notesCutoff) :
                new ObjectParameter("NotesCutoff", typeof(int));
    
            var titleCutoffParameter = titleCutoff.HasValue ?
                new ObjectParameter("TitleCutoff", titleCutoff) :
                new ObjectParameter("TitleCutoff", typeof(int));
    
            var genderCutoffParameter = genderCutoff.HasValue ?
                new ObjectParameter("GenderCutoff", genderCutoff) :
                new ObjectParameter("GenderCutoff", typeof(int));
    
            var companyCutoffParameter = companyCutoff.HasValue ?
                new ObjectParameter("CompanyCutoff", companyCutoff) :
                new ObjectParameter("CompanyCutoff", typeof(int));
    
            var imageCutoffParameter = imageCutoff.HasValue ?
                new ObjectParameter("ImageCutoff", imageCutoff) :
                new ObjectParameter("ImageCutoff", typeof(int));
    
            var signatureCutoffParameter = signatureCutoff.HasValue ?
                new ObjectParameter("SignatureCutoff", signatureCutoff) :
                new ObjectParameter("SignatureCutoff", typeof(int));
    
            var emailCutoffParameter = emailCutoff.HasValue ?
                new ObjectParameter("EmailCutoff", emailCutoff) :
                new ObjectParameter("EmailCutoff", typeof(int));
    
            var phoneCutoffParameter = phoneCutoff.HasValue ?
                new ObjectParameter("PhoneCutoff", phoneCutoff) :
                new ObjectParameter("PhoneCutoff", typeof(int));
    
            var customCutoffParameter = customCutoff.HasValue ?
                new ObjectParameter("CustomCutoff", customCutoff) :
                new ObjectParameter("CustomCutoff", typeof(int));
    
            var customSensitiveCutoffParameter = customSensitiveCutoff.HasValue ?
                new ObjectParameter("CustomSensitiveCutoff", customSensitiveCutoff) :
                new ObjectParameter("CustomSensitiveCutoff", typeof(int));
    
            var permitCutoffParameter = permitCutoff.HasValue ?
                new ObjectParameter("PermitCutoff", permitCutoff) :
                new ObjectParameter("PermitCutoff", typeof(int));
    
            var permitSensitiveCutoffParameter = permitSensitiveCutoff.HasValue ?
                new ObjectParameter("PermitSensitiveCutoff", permitSensitiveCutoff) :
                new ObjectParameter("PermitSensitiveCutoff", typeof(int));
    
            var documentCutoffParameter = documentCutoff.HasValue ?
                new ObjectParameter("DocumentCutoff", documentCutoff) :
                new ObjectParameter("DocumentCutoff", typeof(int));
    
            var documentSensitiveCutoffParameter = documentSensitiveCutoff.HasValue ?
                new ObjectParameter("DocumentSensitiveCutoff", documentSensitiveCutoff) :
                new ObjectParameter("DocumentSensitiveCutoff", typeof(int));
    
            var archiveCutoffParameter = archiveCutoff.HasValue ?
                new ObjectParameter("ArchiveCutoff", archiveCutoff) :
                new ObjectParameter("ArchiveCutoff", typeof(int));
    
            var passCutoffParameter = passCutoff.HasValue ?
                new ObjectParameter("PassCutoff", passCutoff) :
                new ObjectParameter("PassCutoff", typeof(int));

            // ObjectParameters are matched to the procedure by their Name strings. Renaming a C#
            // argument is harmless, but changing one of these strings breaks the call.
            return ExecuteFunction("AddOrAmendRule", descriptionParameter, nameCutoffParameter, nationalityCutoffParameter, notesCutoffParameter, titleCutoffParameter, genderCutoffParameter, companyCutoffParameter, imageCutoffParameter, signatureCutoffParameter, emailCutoffParameter, phoneCutoffParameter, customCutoffParameter, customSensitiveCutoffParameter, permitCutoffParameter, permitSensitiveCutoffParameter, documentCutoffParameter, documentSensitiveCutoffParameter, archiveCutoffParameter, passCutoffParameter);
        }

        /// <summary>
        /// Finds the rule by its description text, while DeleteRuleById below sends the int key
        /// instead.
        /// </summary>
        public int DeleteRule(string description)
        {
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            return ExecuteFunction("DeleteRule", descriptionParameter);
        }

        /// <summary>
        /// A null ruleId is sent as an int-typed NULL rather than being rejected here.
        /// </summary>
        public int DeleteRuleById(Nullable<int> ruleId)
        {
            var ruleIdParameter = ruleId.HasValue ?
                new ObjectParameter("RuleId", ruleId) :
                new ObjectParameter("RuleId", typeof(int));

            return ExecuteFunction("DeleteRuleById", ruleIdParameter);
        }

        /// <summary>
        /// Returns VisitUserTypeRuleDetails rows for one visit user type Guid.
        /// GetVisitUserTypeRuleByName returns the same row shape but keyed by description.
        /// </summary>
        public ObjectResult<VisitUserTypeRuleDetails> GetVisitUserTypeRuleById(Nullable<System.Guid> visitUserTypeId)
        {
            var visitUserTypeIdParameter = visitUserTypeId.HasValue ?
                new ObjectParameter("VisitUserTypeId", visitUserTypeId) :
                new ObjectParameter("VisitUserTypeId", typeof(System.Guid));

            return ExecuteFunction<VisitUserTypeRuleDetails>("GetVisitUserTypeRuleById", visitUserTypeIdParameter);
        }

        /// <summary>
        /// Same result type as the by-id version, so code that reads either one can share its
        /// handling of the rows.
        /// </summary>
        public ObjectResult<VisitUserTypeRuleDetails> GetVisitUserTypeRuleByName(string visitUserTypeDescription)
        {
            var visitUserTypeDescriptionParameter = visitUserTypeDescription != null ?
                new ObjectParameter("VisitUserTypeDescription", visitUserTypeDescription) :
                new ObjectParameter("VisitUserTypeDescription", typeof(string));

            return ExecuteFunction<VisitUserTypeRuleDetails>("GetVisitUserTypeRuleByName", visitUserTypeDescriptionParameter);
        }

        /// <summary>
        /// pERFORMERID is sent under the Name PERFORMERID. The import matches on that string, not
        /// on the C# argument name.
        /// </summary>
        public int RedactSingleUser(Nullable<System.Guid> userId, Nullable<System.Guid> pERFORMERID)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            var pERFORMERIDParameter = pERFORMERID.HasValue ?
                new ObjectParameter("PERFORMERID", pERFORMERID) :
                new ObjectParameter("PERFORMERID", typeof(System.Guid));

            return ExecuteFunction("RedactSingleUser", userIdParameter, pERFORMERIDParameter);
        }

        /// <summary>
        /// Both descriptions follow the same null-to-typed-NULL rule and are sent as OldDescription
        /// and NewDescription, in that order.
        /// </summary>
        public int RenameRule(string oldDescription, string newDescription)
        {
            var oldDescriptionParameter = oldDescription != null ?
                new ObjectParameter("OldDescription", oldDescription) :
                new ObjectParameter("OldDescription", typeof(string));

            var newDescriptionParameter = newDescription != null ?
                new ObjectParameter("NewDescription", newDescription) :
                new ObjectParameter("NewDescription", typeof(string));

            return ExecuteFunction("RenameRule", oldDescriptionParameter, newDescriptionParameter);
        }

        /// <summary>
        /// allowRedaction is an int here, not a bool, and whatever int the caller passes is sent
        /// unchanged.
        /// </summary>
        public int SetCustomFieldTypeFlagById(Nullable<int> customFieldTypeId, Nullable<int> allowRedaction)
        {
            var customFieldTypeIdParameter = customFieldTypeId.HasValue ?
                new ObjectParameter("CustomFieldTypeId", customFieldTypeId) :
                new ObjectParameter("CustomFieldTypeId", typeof(int));

            var allowRedactionParameter = allowRedaction.HasValue ?
                new ObjectParameter("AllowRedaction", allowRedaction) :
                new ObjectParameter("AllowRedaction", typeof(int));

            return ExecuteFunction("SetCustomFieldTypeFlagById", customFieldTypeIdParameter, allowRedactionParameter);
        }

        /// <summary>
        /// Sends the visit user type Guid and the rule id. SetVisitUserTypeRuleByName does the same
        /// with a description, and a null ruleId becomes an int-typed NULL in both.
        /// </summary>
        public int SetVisitUserTypeRuleById(Nullable<System.Guid> visitUserTypeId, Nullable<int> ruleId)
        {
            var visitUserTypeIdParameter = visitUserTypeId.HasValue ?
                new ObjectParameter("VisitUserTypeId", visitUserTypeId) :
                new ObjectParameter("VisitUserTypeId", typeof(System.Guid));

            var ruleIdParameter = ruleId.HasValue ?
                new ObjectParameter("RuleId", ruleId) :
                new ObjectParameter("RuleId", typeof(int));

            return ExecuteFunction("SetVisitUserTypeRuleById", visitUserTypeIdParameter, ruleIdParameter);
        }

        public int SetVisitUserTypeRuleByName(string visitUserTypeDescription, Nullable<int> ruleId)
        {
            var visitUserTypeDescriptionParameter = visitUserTypeDescription != null ?
                new ObjectParameter("VisitUserTypeDescription", visitUserTypeDescription) :
                new ObjectParameter("VisitUserTypeDescription", typeof(string));

            var ruleIdParameter = ruleId.HasValue ?
                new ObjectParameter("RuleId", ruleId) :
                new ObjectParameter("RuleId", typeof(int));

            return ExecuteFunction("SetVisitUserTypeRuleByName", visitUserTypeDescriptionParameter, ruleIdParameter);
        }

        /// <summary>
        /// Same cutoff list as AddOrAmendRule with the rule's int key placed first, so the same
        /// care with positional arguments applies.
        /// </summary>
        public int UpdateRuleById(Nullable<int> ruleId, string description, Nullable<int> nameCutoff, Nullable<int> nationalityCutoff, Nullable<int> notesCutoff, Nullable<int> titleCutoff, Nullable<int> genderCutoff, Nullable<int> companyCutoff, Nullable<int> imageCutoff, Nullable<int> signatureCutoff, Nullable<int> emailCutoff, Nullable<int> phoneCutoff, Nullable<int> customCutoff, Nullable<int> customSensitiveCutoff, Nullable<int> permitCutoff, Nullable<int> permitSensitiveCutoff, Nullable<int> documentCutoff, Nullable<int> documentSensitiveCutoff, Nullable<int> archiveCutoff, Nullable<int> passCutoff)
        {
            var ruleIdParameter = ruleId.HasValue ?
                new ObjectParameter("RuleId", ruleId) :
                new ObjectParameter("RuleId", typeof(int));

            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            var nameCutoffParameter = nameCutoff.HasValue ?
                new ObjectParameter("NameCutoff", nameCutoff) :
                new ObjectParameter("NameCutoff", typeof(int));

            var nationalityCutoffParameter = nationalityCutoff.HasValue ?
                new ObjectParameter("NationalityCutoff", nationalityCutoff) :
                new ObjectParameter("NationalityCutoff", typeof(int));

            var notesCutoffParameter = notesCutoff.HasValue ?
                new ObjectParameter("NotesCutoff", notesCutoff) :
                new ObjectParameter("NotesCutoff", typeof(int));

            var titleCutoffParameter = titleCutoff.HasValue ?
                new ObjectParameter("TitleCutoff", titleCutoff) :
                new ObjectParameter("TitleCutoff", typeof(int));

            var genderCutoffParameter = genderCutoff.HasValue ?
                new ObjectParameter("GenderCutoff", genderCutoff) :
                new ObjectParameter("GenderCutoff", typeof(int));

            var companyCutoffParameter = companyCutoff.HasValue ?
                new ObjectParameter("CompanyCutoff", companyCutoff) :
                new ObjectParameter("CompanyCutoff", typeof(int));

            var imageCutoffParameter = imageCutoff.HasValue ?
                new ObjectParameter("ImageCutoff", imageCutoff) :
                new ObjectParameter("ImageCutoff", typeof(int));

            var signatureCutoffParameter = signatureCutoff.HasValue ?
                new ObjectParameter("SignatureCutoff", signatureCutoff) :
                new ObjectParameter("SignatureCutoff", typeof(int));

            var emailCutoffParameter = emailCutoff.HasValue ?
                new ObjectParameter("EmailCutoff", emailCutoff) :
                new ObjectParameter("EmailCutoff", typeof(int));

            var phoneCutoffParameter = phoneCutoff.HasValue ?
                new ObjectParameter("PhoneCutoff", phoneCutoff) :
                new ObjectParameter("PhoneCutoff", typeof(int));

            var customCutoffParameter = customCutoff.HasValue ?
                new ObjectParameter("CustomCutoff", customCutoff) :
                new ObjectParameter("CustomCutoff", typeof(int));

            var customSensitiveCutoffParameter = customSensitiveCutoff.HasValue ?
                new ObjectParameter("CustomSensitiveCutoff", customSensitiveCutoff) :
                new ObjectParameter("CustomSensitiveCutoff", typeof(int));

            var permitCutoffParameter = permitCutoff.HasValue ?
                new ObjectParameter("PermitCutoff", permitCutoff) :
                new ObjectParameter("PermitCutoff", typeof(int));

            var permitSensitiveCutoffParameter = permitSensitiveCutoff.HasValue ?
                new ObjectParameter("PermitSensitiveCutoff", permitSensitiveCutoff) :
                new ObjectParameter("PermitSensitiveCutoff", typeof(int));

            var documentCutoffParameter = documentCutoff.HasValue ?
                new ObjectParameter("DocumentCutoff", documentCutoff) :
                new ObjectParameter("DocumentCutoff", typeof(int));

            var documentSensitiveCutoffParameter = documentSensitiveCutoff.HasValue ?
                new ObjectParameter("DocumentSensitiveCutoff", documentSensitiveCutoff) :
                new ObjectParameter("DocumentSensitiveCutoff", typeof(int));

            var archiveCutoffParameter = archiveCutoff.HasValue ?
                new ObjectParameter("ArchiveCutoff", archiveCutoff) :
                new ObjectParameter("ArchiveCutoff", typeof(int));

            var passCutoffParameter = passCutoff.HasValue ?
                new ObjectParameter("PassCutoff", passCutoff) :
                new ObjectParameter("PassCutoff", typeof(int));

            // The ruleId parameter leads the argument list, ahead of the description and the
            // eighteen cutoffs.
            return ExecuteFunction("UpdateRuleById", ruleIdParameter, descriptionParameter, nameCutoffParameter, nationalityCutoffParameter, notesCutoffParameter, titleCutoffParameter, genderCutoffParameter, companyCutoffParameter, imageCutoffParameter, signatureCutoffParameter, emailCutoffParameter, phoneCutoffParameter, customCutoffParameter, customSensitiveCutoffParameter, permitCutoffParameter, permitSensitiveCutoffParameter, documentCutoffParameter, documentSensitiveCutoffParameter, archiveCutoffParameter, passCutoffParameter);
        }

        /// <summary>
        /// The return value is ExecuteFunction's int result. The parameter Name is the upper-case
        /// USERID that the import declares.
        /// </summary>
        public int GetUserAuditRedactedFlag(Nullable<System.Guid> uSERID)
        {
            var uSERIDParameter = uSERID.HasValue ?
                new ObjectParameter("USERID", uSERID) :
                new ObjectParameter("USERID", typeof(System.Guid));
    
            return ExecuteFunction("GetUserAuditRedactedFlag", uSERIDParameter);
        }

        /// <summary>
        /// The flag comes back through the caller's allowRedaction ObjectParameter, not through the
        /// return value; its Value holds what the procedure set once the call returns.
        /// </summary>
        public int GetCustomFieldTypeFlagById(Nullable<int> customFieldTypeId, ObjectParameter allowRedaction)
        {
            var customFieldTypeIdParameter = customFieldTypeId.HasValue ?
                new ObjectParameter("CustomFieldTypeId", customFieldTypeId) :
                new ObjectParameter("CustomFieldTypeId", typeof(int));

            return ExecuteFunction("GetCustomFieldTypeFlagById", customFieldTypeIdParameter, allowRedaction);
        }

        /// <summary>
        /// isDataController is an output ObjectParameter here, whereas SetDataControllerFlagById
        /// takes the flag as a nullable bool input.
        /// </summary>
        public int GetDataControllerFlagById(Nullable<System.Guid> userId, ObjectParameter isDataController)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            return ExecuteFunction("GetDataControllerFlagById", userIdParameter, isDataController);
        }

        public int SetDataControllerFlagById(Nullable<System.Guid> userId, Nullable<bool> isDataController)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            var isDataControllerParameter = isDataController.HasValue ?
                new ObjectParameter("IsDataController", isDataController) :
                new ObjectParameter("IsDataController", typeof(bool));

            return ExecuteFunction("SetDataControllerFlagById", userIdParameter, isDataControllerParameter);
        }

        /// <summary>
        /// The three Get...PrivacyLevelById methods share one shape: a key goes in and the level
        /// comes out through the caller's dataPrivacyLevel parameter. The key is an int for custom
        /// field types and a Guid for document types and permits.
        /// </summary>
        public int GetCustomFieldTypePrivacyLevelById(Nullable<int> customFieldTypeId, ObjectParameter dataPrivacyLevel)
        {
            var customFieldTypeIdParameter = customFieldTypeId.HasValue ?
                new ObjectParameter("CustomFieldTypeId", customFieldTypeId) :
                new ObjectParameter("CustomFieldTypeId", typeof(int));

            return ExecuteFunction("GetCustomFieldTypePrivacyLevelById", customFieldTypeIdParameter, dataPrivacyLevel);
        }

        public int GetDocumentTypePrivacyLevelById(Nullable<System.Guid> documentTypeId, ObjectParameter dataPrivacyLevel)
        {
            var documentTypeIdParameter = documentTypeId.HasValue ?
                new ObjectParameter("DocumentTypeId", documentTypeId) :
                new ObjectParameter("DocumentTypeId", typeof(System.Guid));

            return ExecuteFunction("GetDocumentTypePrivacyLevelById", documentTypeIdParameter, dataPrivacyLevel);
        }

        public int GetPermitPrivacyLevelById(Nullable<System.Guid> permitId, ObjectParameter dataPrivacyLevel)
        {
            var permitIdParameter = permitId.HasValue ?
                new ObjectParameter("PermitId", permitId) :
                new ObjectParameter("PermitId", typeof(System.Guid));

            return ExecuteFunction("GetPermitPrivacyLevelById", permitIdParameter, dataPrivacyLevel);
        }

        /// <summary>
        /// The Set counterparts take the level as a nullable int. A null level is sent as an
        /// int-typed NULL.
        /// </summary>
        public int SetCustomFieldTypePrivacyLevelById(Nullable<int> customFieldTypeId, Nullable<int> dataPrivacyLevel)
        {
            var customFieldTypeIdParameter = customFieldTypeId.HasValue ?
                new ObjectParameter("CustomFieldTypeId", customFieldTypeId) :
                new ObjectParameter("CustomFieldTypeId", typeof(int));

            var dataPrivacyLevelParameter = dataPrivacyLevel.HasValue ?
                new ObjectParameter("DataPrivacyLevel", dataPrivacyLevel) :
                new ObjectParameter("DataPrivacyLevel", typeof(int));

            return ExecuteFunction("SetCustomFieldTypePrivacyLevelById", customFieldTypeIdParameter, dataPrivacyLevelParameter);
        }

        public int SetDocumentTypePrivacyLevelById(Nullable<System.Guid> documentTypeId, Nullable<int> dataPrivacyLevel)
        {
            var documentTypeIdParameter = documentTypeId.HasValue ?
                new ObjectParameter("DocumentTypeId", documentTypeId) :
                new ObjectParameter("DocumentTypeId", typeof(System.Guid));

            var dataPrivacyLevelParameter = dataPrivacyLevel.HasValue ?
                new ObjectParameter("DataPrivacyLevel", dataPrivacyLevel) :
                new ObjectParameter("DataPrivacyLevel", typeof(int));

            return ExecuteFunction("SetDocumentTypePrivacyLevelById", documentTypeIdParameter, dataPrivacyLevelParameter);
        }

        public int SetPermitPrivacyLevelById(Nullable<System.Guid> permitId, Nullable<int> dataPrivacyLevel)
        {
            var permitIdParameter = permitId.HasValue ?
                new ObjectParameter("PermitId", permitId) :
                new ObjectParameter("PermitId", typeof(System.Guid));

            var dataPrivacyLevelParameter = dataPrivacyLevel.HasValue ?
                new ObjectParameter("DataPrivacyLevel", dataPrivacyLevel) :
                new ObjectParameter("DataPrivacyLevel", typeof(int));

            return ExecuteFunction("SetPermitPrivacyLevelById", permitIdParameter, dataPrivacyLevelParameter);
        }

        /// <summary>
        /// bLOCK_SIZE is sent under the Name BLOCK_SIZE. A null value goes through as an int-typed
        /// NULL, and what that means is decided by the procedure.
        /// </summary>
        public int FullRedactionCheck(Nullable<int> bLOCK_SIZE)
        {
            var bLOCK_SIZEParameter = bLOCK_SIZE.HasValue ?
                new ObjectParameter("BLOCK_SIZE", bLOCK_SIZE) :
                new ObjectParameter("BLOCK_SIZE", typeof(int));

            return ExecuteFunction("FullRedactionCheck", bLOCK_SIZEParameter);
        }

        /// <summary>
        /// Returns DocumentTypeRuleDetails rows for one document type. As with the other
        /// ObjectResult methods, the rows can be read once.
        /// </summary>
        public ObjectResult<DocumentTypeRuleDetails> GetDocumentTypeRuleById(Nullable<System.Guid> documentTypeId)
        {
            var documentTypeIdParameter = documentTypeId.HasValue ?
                new ObjectParameter("DocumentTypeId", documentTypeId) :
                new ObjectParameter("DocumentTypeId", typeof(System.Guid));

            return ExecuteFunction<DocumentTypeRuleDetails>("GetDocumentTypeRuleById", documentTypeIdParameter);
        }

        public ObjectResult<PermitRuleDetails> GetPermitRuleById(Nullable<System.Guid> permitId)
        {
            var permitIdParameter = permitId.HasValue ?
                new ObjectParameter("PermitId", permitId) :
                new ObjectParameter("PermitId", typeof(System.Guid));

            return ExecuteFunction<PermitRuleDetails>("GetPermitRuleById", permitIdParameter);
        }

        /// <summary>
        /// The parameter Name here is PDocumentTypeId, not the DocumentTypeId used by
        /// GetDocumentTypeRuleById. Each string has to match its own procedure's declaration.
        /// </summary>
        public int SetDocumentTypeRuleById(Nullable<System.Guid> pDocumentTypeId, Nullable<int> ruleId)
        {
            var pDocumentTypeIdParameter = pDocumentTypeId.HasValue ?
                new ObjectParameter("PDocumentTypeId", pDocumentTypeId) :
                new ObjectParameter("PDocumentTypeId", typeof(System.Guid));

            var ruleIdParameter = ruleId.HasValue ?
                new ObjectParameter("RuleId", ruleId) :
                new ObjectParameter("RuleId", typeof(int));

            return ExecuteFunction("SetDocumentTypeRuleById", pDocumentTypeIdParameter, ruleIdParameter);
        }

        /// <summary>
        /// Same pattern as SetDocumentTypeRuleById, except that the Guid parameter is named
        /// PermitId.
        /// </summary>
        public int SetPermitRuleById(Nullable<System.Guid> permitId, Nullable<int> ruleId)
        {
            var permitIdParameter = permitId.HasValue ?
                new ObjectParameter("PermitId", permitId) :
                new ObjectParameter("PermitId", typeof(System.Guid));

            var ruleIdParameter = ruleId.HasValue ?
                new ObjectParameter("RuleId", ruleId) :
                new ObjectParameter("RuleId", typeof(int));

            return ExecuteFunction("SetPermitRuleById", permitIdParameter, ruleIdParameter);
        }

        /// <summary>
        /// rowId is an output ObjectParameter supplied by the caller. mappingData is sent as raw
        /// bytes, or as a byte[]-typed NULL when null, and userId and issuableItemId may each be
        /// left null on this side.
        /// </summary>
        public int AddOrAmendDeviceMediaMapping(Nullable<int> deviceMediaTypeId, byte[] mappingData, Nullable<System.Guid> userId, Nullable<System.Guid> issuableItemId, string description, ObjectParameter rowId)
        {
            var deviceMediaTypeIdParameter = deviceMediaTypeId.HasValue ?
                new ObjectParameter("DeviceMediaTypeId", deviceMediaTypeId) :
                new ObjectParameter("DeviceMediaTypeId", typeof(int));
    
            var mappingDataParameter = mappingData != null ?
                new ObjectParameter("MappingData", mappingData) :
                new ObjectParameter("MappingData", typeof(byte[]));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));
    
            var issuableItemIdParameter = issuableItemId.HasValue ?
                new ObjectParameter("IssuableItemId", issuableItemId) :
                new ObjectParameter("IssuableItemId", typeof(System.Guid));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            return ExecuteFunction("AddOrAmendDeviceMediaMapping", deviceMediaTypeIdParameter, mappingDataParameter, userIdParameter, issuableItemIdParameter, descriptionParameter, rowId);
        }

        /// <summary>
        /// Takes the mapping's Guid key, and a null key is sent as a Guid-typed NULL.
        /// </summary>
        public int DeleteDeviceMediaMappingById(Nullable<System.Guid> deviceMediaMappingId)
        {
            var deviceMediaMappingIdParameter = deviceMediaMappingId.HasValue ?
                new ObjectParameter("DeviceMediaMappingId", deviceMediaMappingId) :
                new ObjectParameter("DeviceMediaMappingId", typeof(System.Guid));

            return ExecuteFunction("DeleteDeviceMediaMappingById", deviceMediaMappingIdParameter);
        }

        /// <summary>
        /// The import name drops the usp_ prefix that the result type keeps. ExecuteFunction uses
        /// only the string, so the two names do not have to agree.
        /// </summary>
        public ObjectResult<usp_ReadDeviceMediaMappingsByIssuableItemId_Result> ReadDeviceMediaMappingsByIssuableItemId(Nullable<System.Guid> inputId)
        {
            var inputIdParameter = inputId.HasValue ?
                new ObjectParameter("InputId", inputId) :
                new ObjectParameter("InputId", typeof(System.Guid));

            return ExecuteFunction<usp_ReadDeviceMediaMappingsByIssuableItemId_Result>("ReadDeviceMediaMappingsByIssuableItemId", inputIdParameter);
        }

        public ObjectResult<usp_ReadDeviceMediaMappingsByUserId_Result> ReadDeviceMediaMappingsByUserId(Nullable<System.Guid> inputId)
        {
            var inputIdParameter = inputId.HasValue ?
                new ObjectParameter("InputId", inputId) :
                new ObjectParameter("InputId", typeof(System.Guid));

            return ExecuteFunction<usp_ReadDeviceMediaMappingsByUserId_Result>("ReadDeviceMediaMappingsByUserId", inputIdParameter);
        }

        /// <summary>
        /// Sends the media type id and the mapping bytes. The userId and issuableItemId results
        /// come back through the two caller-supplied output parameters, and the return value is
        /// only the affected-row count.
        /// </summary>
        public int MatchDeviceMediaMapping(Nullable<int> deviceMediaTypeId, byte[] mappingData, ObjectParameter userId, ObjectParameter issuableItemId)
        {
            var deviceMediaTypeIdParameter = deviceMediaTypeId.HasValue ?
                new ObjectParameter("DeviceMediaTypeId", deviceMediaTypeId) :
                new ObjectParameter("DeviceMediaTypeId", typeof(int));

            var mappingDataParameter = mappingData != null ?
                new ObjectParameter("MappingData", mappingData) :
                new ObjectParameter("MappingData", typeof(byte[]));

            return ExecuteFunction("MatchDeviceMediaMapping", deviceMediaTypeIdParameter, mappingDataParameter, userId, issuableItemId);
        }

        /// <summary>
        /// Because this returns an ObjectResult, the procedure executes when this method is called,
        /// even if the returned rows are never read.
        /// </summary>
        public ObjectResult<DeleteDeviceMediaMappingsByType_Result> DeleteDeviceMediaMappingsByType(string deviceMediaType)
        {
            var deviceMediaTypeParameter = deviceMediaType != null ?
                new ObjectParameter("DeviceMediaType", deviceMediaType) :
                new ObjectParameter("DeviceMediaType", typeof(string));

            return ExecuteFunction<DeleteDeviceMediaMappingsByType_Result>("DeleteDeviceMediaMappingsByType", deviceMediaTypeParameter);
        }
    }
}
