using System.Linq;

namespace Fox.ORM
{
    #region Entities
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="ReportTemplate")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class ReportTemplate : global::System.Data.Objects.DataClasses.EntityObject
    {
        public global::System.Collections.Generic.List<string> VisibleColumnNames
        {
            get
            {
                var doc = global::System.Xml.Linq.XDocument.Parse(this.Structure);
                var visibleColumnNames = doc.Descendants("VisibleColumn").Select(item => (string)item.Attribute("Name")).ToList();

                return visibleColumnNames;
            }
            set
            {
                var doc = global::System.Xml.Linq.XDocument.Parse(this.Structure);
                var visibleColumns = doc.Descendants("VisibleColumns").Select(item => item).Single();

                visibleColumns.RemoveNodes();

                foreach(var columnName in value)
                {
                    var visibleColumn = global::System.Xml.Linq.XElement.Parse($@"<VisibleColumn Name=""{(global::System.Security.SecurityElement.Escape($"{columnName}"))}""/>");

                    visibleColumns.Add(visibleColumn);
                }

                this.Structure = doc.ToString();
            }
        }

        public global::System.Collections.Generic.List<global::FenraFen.Reporting.SearchableExpression> SearchExpressions
        {
            get
            {
                var doc = global::System.Xml.Linq.XDocument.Parse(this.Structure);
                var elements = doc.Descendants("SearchExpression").Select(item => item).ToList();
                var searchExpressions = new global::System.Collections.Generic.List<global::FenraFen.Reporting.SearchableExpression>();

                foreach (var element in elements)
                {
                    searchExpressions.Add(global::FenraFen.Reporting.SearchableExpression.Parse(element));
                }

                return searchExpressions;
            }
            set
            {
                var doc = global::System.Xml.Linq.XDocument.Parse(this.Structure);
                var searchExpressions = doc.Descendants("SearchExpressions").Select(item => item).Single();

                searchExpressions.RemoveNodes();

                foreach (var searchExpression in value)
                {
                    if(searchExpression.Field.FieldType == typeof(string))
                    {
                        searchExpressions.Add(global::System.Xml.Linq.XElement.Parse($@"<SearchExpression PredicateType=""{searchExpression.PredicateType}"" Field=""{(global::System.Security.SecurityElement.Escape($"{searchExpression.Field.Header}"))}"" SearchTerm=""{(global::System.Security.SecurityElement.Escape($"{searchExpression.SearchTerm}"))}""/>"));
                    }
                    if (searchExpression.Field.FieldType == typeof(global::System.Nullable<global::System.DateTime>))
                    {
                        searchExpressions.Add(global::System.Xml.Linq.XElement.Parse($@"<SearchExpression PredicateType=""{searchExpression.PredicateType}"" Field=""{(global::System.Security.SecurityElement.Escape($"{searchExpression.Field.Header}"))}"" From=""{(searchExpression.From.HasValue ? searchExpression.From.Value.ToString("dd/MM/yyyy", global::System.Globalization.CultureInfo.InvariantCulture) : string.Empty)}"" To=""{(searchExpression.To.HasValue ? searchExpression.To.Value.ToString("dd/MM/yyyy", global::System.Globalization.CultureInfo.InvariantCulture) : string.Empty)}""/>"));
                    }
                }

                this.Structure = doc.ToString();
            }
        }

        public ReportTemplate()
        {
            this.Structure = @"<ReportTemplate><VisibleColumns /><SearchExpressions /></ReportTemplate>";
        }

        /// <summary>
        /// Create a new ReportTemplate object.
        /// </summary>
        /// <param name="reportTemplateId">Initial value of the ReportTemplateId property.</param>
        public static ReportTemplate CreateReportTemplate(global::System.Guid reportTemplateId)
        {
            ReportTemplate reportTemplate = new ReportTemplate();
            reportTemplate.ReportTemplateId = reportTemplateId;
            return reportTemplate;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ReportTemplateId
        {
            get
            {
                return this._ReportTemplateId;
            }
            set
            {
                if (this._ReportTemplateId != value)
                {
                    this.ReportPropertyChanging("ReportTemplateId");
                    this._ReportTemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ReportTemplateId");
                    this.ReportPropertyChanged("ReportTemplateId");
                }
            }
        }
        private global::System.Guid _ReportTemplateId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Structure
        {
            get
            {
                return this._Structure;
            }
            set
            {
                this.ReportPropertyChanging("Structure");
                this._Structure = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Structure");
                this.ReportPropertyChanged("Structure");
            }
        }
        private string _Structure;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "LocationReportTemplate", "Location")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::Fox.ORM.Location> Locations
        {
            get
            {
               return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::Fox.ORM.Location>("FoxModel.LocationReportTemplate", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::Fox.ORM.Location>("FoxModel.LocationReportTemplate", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserReportTemplate", "User")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::Fox.ORM.User> Users
        {
            get
            {
               return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::Fox.ORM.User>("FoxModel.UserReportTemplate", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::Fox.ORM.User>("FoxModel.UserReportTemplate", "User", value);
                }
            }
        }

        #endregion

    }

    #endregion
    
}
