/*
 * Extension helpers for Entity Framework object contexts. They recover the context behind a
 * tracked entity, unwrap the SQL connection beneath an entity connection, and parse text to a
 * nullable int.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Data.EntityClient;


    public static class ORMTierHelper
    {
        /// <summary>
        /// Finds the context through the entity's first related end. An entity with no
        /// relationships throws "No relationships found", and a null source query is reported as
        /// detached.
        /// </summary>
        public static ObjectContext GetContext(this IEntityWithRelationships entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");

            var relationshipManager = entity.RelationshipManager;

            var relatedEnd = relationshipManager.GetAllRelatedEnds().FirstOrDefault();
            if (relatedEnd == null) throw new Exception("No relationships found");

            var objectQuery = relatedEnd.CreateSourceQuery() as ObjectQuery;
            if (objectQuery == null) throw new Exception("The Entity is Detached");

            return objectQuery.Context;
        }

        /// <summary>
        /// This gets the SQL Connection from inside an ObjectContext
        /// </summary>
        public static System.Data.SqlClient.SqlConnection GetSqlConnection(this ObjectContext Context)
        {
            // Both casts throw InvalidCastException if the context does not use an
            // EntityConnection or the store is not a SqlClient connection.
            EntityConnection entityConnection = (EntityConnection)Context.Connection;
            return (System.Data.SqlClient.SqlConnection)entityConnection.StoreConnection;
        }

        /// <summary>
        /// Try getting an int or return null if you fail
        /// </summary>
        public static int? TryGetInt(this string item)
        {
            int temp;
            // For example, "42" gives 42, while "abc", "" and null give null.
            return int.TryParse(item, out temp) ? temp : (int?)null;
        }

    }
}
