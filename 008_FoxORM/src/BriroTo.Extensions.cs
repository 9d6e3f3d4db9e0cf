/*
 * Maps database functions and stored procedures of the BriroTo model onto methods of this context.
 * The three composable functions return IQueryable values built with CreateQuery, so they run only
 * when enumerated and can be nested inside larger LINQ to Entities queries; the procedure wrappers
 * call ExecuteFunction and run at once. Each input argument is wrapped in an ObjectParameter, with
 * a typed null when no value was supplied, and caller-created ObjectParameter objects are passed
 * straight through to receive the procedure's output values.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;

namespace Fox.ORM
{
    public partial class BriroTo : ObjectContext
    {
        /// <summary>
        /// The attribute binds this method to the store function in the BriroTo namespace, so
        /// it can be used inside LINQ to Entities queries. The namespace and name must match the
        /// model. Called directly, it only builds an Entity SQL query, and nothing reaches the
        /// database until that query is enumerated.
        /// </summary>
        [EdmFunction("BriroTo", "udf_GetIncidentsSummary")]
        public IQueryable<udf_GetIncidentsSummary_Result1> udf_GetIncidentsSummary(Nullable<bool> activeIncidentsOnly, Nullable<System.Guid> userId)
        {
            // The two branches exist because an ObjectParameter cannot be built from a null value
            // alone. The type-only constructor leaves Value null but still gives the parameter the
            // bool type that the Entity SQL text needs for @ActiveIncidentsOnly.
            var activeIncidentsOnlyParameter = activeIncidentsOnly.HasValue ?
                new ObjectParameter("ActiveIncidentsOnly", activeIncidentsOnly) :
                new ObjectParameter("ActiveIncidentsOnly", typeof(bool));

            // Trace for udf_GetIncidentsSummary(true, null): ActiveIncidentsOnly carries true, and
            // UserId becomes a Guid-typed parameter with no value, which reaches the function as
            // NULL.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            // Each @ name in the Entity SQL text must equal the Name of one ObjectParameter,
            // written without the @. The bracketed namespace and function name match the
            // EdmFunction attribute above.
            return CreateQuery<udf_GetIncidentsSummary_Result1>("[BriroTo].[udf_GetIncidentsSummary](@ActiveIncidentsOnly, @UserId)", activeIncidentsOnlyParameter, userIdParameter);
        }

        /// <summary>
        /// Inside a LINQ to Entities query this method body is not executed. The provider reads the
        /// attribute and emits a call to the store function, so logic added to the body would not
        /// take part in such queries.
        /// </summary>
        [EdmFunction("BriroTo", "udf_GetLocations")]
        public IQueryable<Nullable<int>> udf_GetLocations(Nullable<int> baseLocationId, Nullable<bool> getParents, Nullable<bool> getChildren)
        {
            var baseLocationIdParameter = baseLocationId.HasValue ?
                new ObjectParameter("BaseLocationId", baseLocationId) :
                new ObjectParameter("BaseLocationId", typeof(int));

            var getParentsParameter = getParents.HasValue ?
                new ObjectParameter("GetParents", getParents) :
                new ObjectParameter("GetParents", typeof(bool));

            var getChildrenParameter = getChildren.HasValue ?
                new ObjectParameter("GetChildren", getChildren) :
                new ObjectParameter("GetChildren", typeof(bool));

            // Typical use nests the result in another query, for example a Contains test of a
            // location key against it, which is then sent to the database as a single statement.
            return CreateQuery<Nullable<int>>("[BriroTo].[udf_GetLocations](@BaseLocationId, @GetParents, @GetChildren)", baseLocationIdParameter, getParentsParameter, getChildrenParameter);
        }

        [EdmFunction("BriroTo", "udf_GetUserLocations")]
        public IQueryable<Nullable<int>> udf_GetUserLocations(Nullable<System.Guid> userId, Nullable<bool> getParents, Nullable<bool> getChildren)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            var getParentsParameter = getParents.HasValue ?
                new ObjectParameter("GetParents", getParents) :
                new ObjectParameter("GetParents", typeof(bool));

            var getChildrenParameter = getChildren.HasValue ?
                new ObjectParameter("GetChildren", getChildren) :
                new ObjectParameter("GetChildren", typeof(bool));

            // Built the same way as udf_GetLocations, except that it starts from a Guid user id
            // instead of an int location id; the two flags are passed identically.
            return CreateQuery<Nullable<int>>("[BriroTo].[udf_GetUserLocations](@UserId, @GetParents, @GetChildren)", userIdParameter, getParentsParameter, getChildrenParameter);
        }

        /// <summary>
        /// Runs immediately and returns ExecuteFunction's affected-row count. A null incidentId is
        /// sent as a Guid-typed NULL.
        /// </summary>
        public int usp_AddIncidentVisitUsers(Nullable<System.Guid> incidentId)
        {
            var incidentIdParameter = incidentId.HasValue ?
                new ObjectParameter("IncidentId", incidentId) :
                new ObjectParameter("IncidentId", typeof(System.Guid));

            return ExecuteFunction("usp_AddIncidentVisitUsers", incidentIdParameter);
        }

        /// <summary>
        /// existingIncidentId and exisitingLevel are output parameters that the caller creates.
        /// Each one needs the Name the procedure declares and a type, and its Value can be read
        /// once this method returns, because ExecuteFunction without a result type has finished the
        /// command by then.
        /// </summary>
        public int usp_CheckExistingIncidents(Nullable<int> incidentTypeId, Nullable<int> locationId, Nullable<System.Guid> reporterId, ObjectParameter existingIncidentId, ObjectParameter exisitingLevel)
        {
            var incidentTypeIdParameter = incidentTypeId.HasValue ?
                new ObjectParameter("IncidentTypeId", incidentTypeId) :
                new ObjectParameter("IncidentTypeId", typeof(int));
    
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(int));
    
            var reporterIdParameter = reporterId.HasValue ?
                new ObjectParameter("ReporterId", reporterId) :
                new ObjectParameter("ReporterId", typeof(System.Guid));

            return ExecuteFunction("usp_CheckExistingIncidents", incidentTypeIdParameter, locationIdParameter, reporterIdParameter, existingIncidentId, exisitingLevel);
        }

        public int usp_CheckIncidentsUpdated(Nullable<System.DateTime> checkTime, Nullable<System.Guid> incidentId, ObjectParameter incidentsUpdated)
        {
            var checkTimeParameter = checkTime.HasValue ?
                new ObjectParameter("CheckTime", checkTime) :
                new ObjectParameter("CheckTime", typeof(System.DateTime));
    
            var incidentIdParameter = incidentId.HasValue ?
                new ObjectParameter("IncidentId", incidentId) :
                new ObjectParameter("IncidentId", typeof(System.Guid));

            // incidentsUpdated is caller-supplied and receives the procedure's output. checkTime
            // is passed as given, with no time-zone conversion here.
            return ExecuteFunction("usp_CheckIncidentsUpdated", checkTimeParameter, incidentIdParameter, incidentsUpdated);
        }

        public int usp_CloseIncident(Nullable<System.Guid> incidentId, Nullable<System.Guid> reporterId, Nullable<bool> closeIncident)
        {
            var incidentIdParameter = incidentId.HasValue ?
                new ObjectParameter("IncidentId", incidentId) :
                new ObjectParameter("IncidentId", typeof(System.Guid));
    
            var reporterIdParameter = reporterId.HasValue ?
                new ObjectParameter("ReporterId", reporterId) :
                new ObjectParameter("ReporterId", typeof(System.Guid));
    
            var closeIncidentParameter = closeIncident.HasValue ?
                new ObjectParameter("CloseIncident", closeIncident) :
                new ObjectParameter("CloseIncident", typeof(bool));

            return ExecuteFunction("usp_CloseIncident", incidentIdParameter, reporterIdParameter, closeIncidentParameter);
        }

        /// <summary>
        /// String arguments are tested with != null instead of HasValue. Only null is replaced by a
        /// string-typed NULL; any other string is sent as given.
        /// </summary>
        public int usp_CreateIncident(string incidentType, Nullable<int> locationId, Nullable<System.Guid> reporterId, string description, ObjectParameter incidentId, ObjectParameter retVal)
        {
            var incidentTypeParameter = incidentType != null ?
                new ObjectParameter("IncidentType", incidentType) :
                new ObjectParameter("IncidentType", typeof(string));
    
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(int));
    
            var reporterIdParameter = reporterId.HasValue ?
                new ObjectParameter("ReporterId", reporterId) :
                new ObjectParameter("ReporterId", typeof(System.Guid));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            // The two caller-created outputs, incidentId and retVal, follow the four inputs in the
            // argument list passed to ExecuteFunction.
            return ExecuteFunction("usp_CreateIncident", incidentTypeParameter, locationIdParameter, reporterIdParameter, descriptionParameter, incidentId, retVal);
        }

        /// <summary>
        /// Unlike the int wrappers, this returns an ObjectResult: the procedure runs at call time
        /// and its rows are streamed. An ObjectResult can be enumerated only once, so copying it
        /// with ToList is needed when the rows are used twice.
        /// </summary>
        public ObjectResult<usp_GetIncidentUserDetails_Result> usp_GetIncidentUserDetails(Nullable<System.Guid> incidentId, Nullable<System.Guid> userId)
        {
            var incidentIdParameter = incidentId.HasValue ?
                new ObjectParameter("IncidentId", incidentId) :
                new ObjectParameter("IncidentId", typeof(System.Guid));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            return ExecuteFunction<usp_GetIncidentUserDetails_Result>("usp_GetIncidentUserDetails", incidentIdParameter, userIdParameter);
        }

        /// <summary>
        /// Same inputs as usp_GetIncidentUserDetails but a different result type. Each wrapper's
        /// generic argument has to match the complex type mapped to its own function import.
        /// </summary>
        public ObjectResult<usp_GetIncidentUsersDetails_Result1> usp_GetIncidentUsersDetails(Nullable<System.Guid> incidentId, Nullable<System.Guid> userId)
        {
            var incidentIdParameter = incidentId.HasValue ?
                new ObjectParameter("IncidentId", incidentId) :
                new ObjectParameter("IncidentId", typeof(System.Guid));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            return ExecuteFunction<usp_GetIncidentUsersDetails_Result1>("usp_GetIncidentUsersDetails", incidentIdParameter, userIdParameter);
        }

        public ObjectResult<usp_GetUnverifiedUserDetails_Result1> usp_GetUnverifiedUserDetails(Nullable<System.Guid> incidentId, Nullable<System.Guid> userId)
        {
            var incidentIdParameter = incidentId.HasValue ?
                new ObjectParameter("IncidentId", incidentId) :
                new ObjectParameter("IncidentId", typeof(System.Guid));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            return ExecuteFunction<usp_GetUnverifiedUserDetails_Result1>("usp_GetUnverifiedUserDetails", incidentIdParameter, userIdParameter);
        }

        public ObjectResult<usp_GetVerifiedUserDetails_Result1> usp_GetVerifiedUserDetails(Nullable<System.Guid> incidentId, Nullable<System.Guid> userId)
        {
            var incidentIdParameter = incidentId.HasValue ?
                new ObjectParameter("IncidentId", incidentId) :
                new ObjectParameter("IncidentId", typeof(System.Guid));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));

            return ExecuteFunction<usp_GetVerifiedUserDetails_Result1>("usp_GetVerifiedUserDetails", incidentIdParameter, userIdParameter);
        }

        /// <summary>
        /// reportImage is a byte array, so it is checked against null like the strings and becomes
        /// a byte[]-typed NULL when missing. Latitude and longitude travel as strings, so any
        /// number formatting is left to the caller.
        /// </summary>
        public int usp_SetVisitUserStatus(Nullable<System.Guid> incidentVisitUserId, Nullable<System.Guid> reporterId, Nullable<bool> markAsSafe, byte[] reportImage, string notes, string reportLocationLat, string reportLocationLong, ObjectParameter success)
        {
            var incidentVisitUserIdParameter = incidentVisitUserId.HasValue ?
                new ObjectParameter("IncidentVisitUserId", incidentVisitUserId) :
                new ObjectParameter("IncidentVisitUserId", typeof(System.Guid));
    
            var reporterIdParameter = reporterId.HasValue ?
                new ObjectParameter("ReporterId", reporterId) :
                new ObjectParameter("ReporterId", typeof(System.Guid));
    
            var markAsSafeParameter = markAsSafe.HasValue ?
                new ObjectParameter("MarkAsSafe", markAsSafe) :
                new ObjectParameter("MarkAsSafe", typeof(bool));
    
            var reportImageParameter = reportImage != null ?
                new ObjectParameter("ReportImage", reportImage) :
                new ObjectParameter("ReportImage", typeof(byte[]));
    
            var notesParameter = notes != null ?
                new ObjectParameter("Notes", notes) :
                new ObjectParameter("Notes", typeof(string));
    
            var reportLocationLatParameter = reportLocationLat != null ?
                new ObjectParameter("ReportLocationLat", reportLocationLat) :
                new ObjectParameter("ReportLocationLat", typeof(string));
    
            var reportLocationLongParameter = reportLocationLong != null ?
                new ObjectParameter("ReportLocationLong", reportLocationLong) :
                new ObjectParameter("ReportLocationLong", typeof(string));

            return ExecuteFunction("usp_SetVisitUserStatus", incidentVisitUserIdParameter, reporterIdParameter, markAsSafeParameter, reportImageParameter, notesParameter, reportLocationLatParameter, reportLocationLongParameter, success);
        }

        /// <summary>
        /// emailSentUTC is passed through unchanged, and no conversion to UTC happens in this
        /// method.
        /// </summary>
        public int EmailConfirmation_AddEmailSent(Nullable<int> emailTypeId, Nullable<System.Guid> userId, string emailAddress, Nullable<System.DateTime> emailSentUTC)
        {
            var emailTypeIdParameter = emailTypeId.HasValue ?
                new ObjectParameter("EmailTypeId", emailTypeId) :
                new ObjectParameter("EmailTypeId", typeof(int));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(System.Guid));
    
            var emailAddressParameter = emailAddress != null ?
                new ObjectParameter("EmailAddress", emailAddress) :
                new ObjectParameter("EmailAddress", typeof(string));
    
            var emailSentUTCParameter = emailSentUTC.HasValue ?
                new ObjectParameter("EmailSentUTC", emailSentUTC) :
                new ObjectParameter("EmailSentUTC", typeof(System.DateTime));

            return ExecuteFunction("EmailConfirmation_AddEmailSent", emailTypeIdParameter, userIdParameter, emailAddressParameter, emailSentUTCParameter);
        }

        /// <summary>
        /// Three inputs and four caller-supplied output parameters. After the call, the caller
        /// reads the procedure's results from the Value of userId, updated, noEmailFound and
        /// alreadyConfirmed.
        /// </summary>
        public int EmailConfirmation_CheckEmailConfirmation(string emailAddress, Nullable<System.DateTime> sentTimeUTC, Nullable<System.DateTime> confirmationUTC, ObjectParameter userId, ObjectParameter updated, ObjectParameter noEmailFound, ObjectParameter alreadyConfirmed)
        {
            var emailAddressParameter = emailAddress != null ?
                new ObjectParameter("EmailAddress", emailAddress) :
                new ObjectParameter("EmailAddress", typeof(string));
    
            var sentTimeUTCParameter = sentTimeUTC.HasValue ?
                new ObjectParameter("SentTimeUTC", sentTimeUTC) :
                new ObjectParameter("SentTimeUTC", typeof(System.DateTime));
    
            var confirmationUTCParameter = confirmationUTC.HasValue ?
                new ObjectParameter("ConfirmationUTC", confirmationUTC) :
                new ObjectParameter("ConfirmationUTC", typeof(System.DateTime));

            return ExecuteFunction("EmailConfirmation_CheckEmailConfirmation", emailAddressParameter, sentTimeUTCParameter, confirmationUTCParameter, userId, updated, noEmailFound, alreadyConfirmed);
        }

        /// <summary>
        /// A single input followed by seven output ObjectParameters, which are passed on in exactly
        /// the order the procedure import declares them.
        /// </summary>
        public int EmailConfirmation_GetSingleUserId(string emailAddressToCheck, ObjectParameter outputEmailFound, ObjectParameter outputMultipleUsers, ObjectParameter outputUserId, ObjectParameter outputUserName, ObjectParameter outputUserEnabled, ObjectParameter outputUserBanned, ObjectParameter outputUserTemplate)
        {
            var emailAddressToCheckParameter = emailAddressToCheck != null ?
                new ObjectParameter("EmailAddressToCheck", emailAddressToCheck) :
                new ObjectParameter("EmailAddressToCheck", typeof(string));

            return ExecuteFunction("EmailConfirmation_GetSingleUserId", emailAddressToCheckParameter, outputEmailFound, outputMultipleUsers, outputUserId, outputUserName, outputUserEnabled, outputUserBanned, outputUserTemplate);
        }
    }
}
