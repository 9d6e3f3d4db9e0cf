/*
 * Loads and saves one user's screen layout and advanced visitor filter, all kept as XML. The
 * constructor takes the user's stored XML string, fills the public column lists and splitter
 * fields from it, and writes each list's text-wrapping choice straight into the application's
 * shared TextBlock style dictionary. Callers change those fields and call SaveSettings to rebuild
 * the stored XML on the logged-in user's settings row. GetAdvancedFilterSettings reads the filter
 * from the string captured at construction. SaveAdvancedFilter writes the filter separately to the
 * database.
 */
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows;
using System.Xml.Linq;

namespace FoxGeneric.Classes
{

	/// <summary>
	/// An instance reflects the settings string as it was at construction. Neither save method
	/// updates _Settings, so reads on the same instance still return the values first loaded.
	/// </summary>
	public class Settings
	{
		private User User;
		private string OriginalSettings;
		/// <summary>
		/// The raw XML that each parse method and GetAdvancedFilterSettings parse again on their
		/// own. It is null when the user has no stored settings, and then every field keeps its
		/// default.
		/// </summary>
		private string _Settings;
		/// <summary>
		/// These lists are filled from the stored Column elements at construction. SaveSettings
		/// writes back only the columns marked visible, ordered by Order.
		/// </summary>
		public ListColumns ExpectedList = new ListColumns();
		public ListColumns OnSiteList = new ListColumns();
		public ListColumns UserList = new ListColumns();
		public ListColumns PendingPermitList = new ListColumns();
		public ListColumns IssuedPermitList = new ListColumns();
		/// <summary>
		/// Both positions stay at 50 unless a stored WidthPercentage value is read.
		/// </summary>
		public double VisitorSpliterPosition = 50;
		public double PermitSpliterPosition = 50;

		/// <summary>
		/// The user must arrive with its UserSetting loaded, since its string is read directly.
		/// Malformed XML or a missing required attribute throws out of any parse step and so out of
		/// the constructor.
		/// </summary>
		public Settings(User User)
		{
			this.User = User;
			OriginalSettings = User.UserSetting.UserSettings;
			_Settings = User.UserSetting.UserSettings;

			if (_Settings != null)
			{
				GetSplitterSettings();
				ParseExpectedListSettings();
				ParseOnSiteListSettings();
				ParseUserListSettings();
				ParsePendingPermitListSettings();
				ParseIssuedPermitListSettings();
			}
		}

		private void ParseExpectedListSettings()
		{
			XDocument xDoc = XDocument.Parse(_Settings);
			// Every ListBox under ListBoxes must carry a Name attribute, because the filter reads
			// it unguarded. Column elements are matched at any depth, so the VisibleColumns
			// wrapper that SaveSettings writes is passed over.
			var columns = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPageVisitors/lbxExpected").Descendants("Column");
			// Every column loaded here is marked visible, because only visible columns are ever
			// stored. Name, Order and Width are required, and a missing one makes Value throw. For
			// example, a Column with Name "Company", Order "2" and Width "120" becomes a visible
			// column ordered 2 and 120 wide.
			List<ListColumn> colList = columns.Select(c => new ListColumn(c.Attributes("Name").SingleOrDefault().Value, true, int.Parse(c.Attributes("Order").SingleOrDefault().Value), double.Parse(c.Attributes("Width").SingleOrDefault().Value))).ToList();
			ExpectedList.Columns.AddRange(colList);

			//// Do not yet try to be smart by collecting the full hierarchy and apply parent-settings to unexisting child settings !!!
			var textStyleNode = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPageVisitors/lbxExpected").Descendants("TextBlock").Descendants("Style").FirstOrDefault();
			// Wrapping is not kept on this object but in the application-wide dictionary, which is
			// found by its exact Source string. If that dictionary isn't merged, wrapping is left
			// as it was.
			ResourceDictionary TextBlockStyles = Application.Current.Resources.MergedDictionaries.Where(d => d.Source.ToString() == "UI/Styles/rsdTextBlocks.xaml").FirstOrDefault();
			if (TextBlockStyles != null)
			{
				if (textStyleNode != null)
				{
					// Stored codes map 0 to NoWrap, 1 to Wrap and 2 to WrapWithOverflow. Any other
					// integer leaves the resource untouched, and a non-integer throws.
					switch (int.Parse(textStyleNode.Attributes("TextWrapping").SingleOrDefault().Value))
					{
						case 0: TextBlockStyles["ExpectedVisitorWrap"] = TextWrapping.NoWrap; break;
						case 1: TextBlockStyles["ExpectedVisitorWrap"] = TextWrapping.Wrap; break;
						case 2: TextBlockStyles["ExpectedVisitorWrap"] = TextWrapping.WrapWithOverflow; break;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same steps as the expected list, but for the on-site ListBox and the
		/// OnSiteVisitorWrap key.
		/// </summary>
		private void ParseOnSiteListSettings()
		{
			XDocument xDoc = XDocument.Parse(_Settings);
			var columns = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPageVisitors/lbxOnSite").Descendants("Column");
			List<ListColumn> colList = columns.Select(c => new ListColumn(c.Attributes("Name").SingleOrDefault().Value, true, int.Parse(c.Attributes("Order").SingleOrDefault().Value), double.Parse(c.Attributes("Width").SingleOrDefault().Value))).ToList();
			OnSiteList.Columns.AddRange(colList);

			//// Do not yet try to be smart by collecting the full hierarchy and apply parent-settings to unexisting child settings !!!
			var textStyleNode = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPageVisitors/lbxOnSite").Descendants("TextBlock").Descendants("Style").FirstOrDefault();
			ResourceDictionary TextBlockStyles = Application.Current.Resources.MergedDictionaries.Where(d => d.Source.ToString() == "UI/Styles/rsdTextBlocks.xaml").FirstOrDefault();
			if (TextBlockStyles != null)
			{
				if (textStyleNode != null)
				{
					switch (int.Parse(textStyleNode.Attributes("TextWrapping").SingleOrDefault().Value))
					{
						case 0: TextBlockStyles["OnSiteVisitorWrap"] = TextWrapping.NoWrap; break;
						case 1: TextBlockStyles["OnSiteVisitorWrap"] = TextWrapping.Wrap; break;
						case 2: TextBlockStyles["OnSiteVisitorWrap"] = TextWrapping.WrapWithOverflow; break;
					}
				}
			}
		}

		/// <summary>
		/// The user list carries columns only, with no wrapping entry on load or on save.
		/// </summary>
		private void ParseUserListSettings()
		{
			XDocument xDoc = XDocument.Parse(_Settings);
			var columns = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctUser/lsvUsers").Descendants("Column");
			List<ListColumn> colList = columns.Select(c => new ListColumn(c.Attributes("Name").SingleOrDefault().Value, true, int.Parse(c.Attributes("Order").SingleOrDefault().Value), double.Parse(c.Attributes("Width").SingleOrDefault().Value))).ToList();
			UserList.Columns.AddRange(colList);
		}

		/// <summary>
		/// Follows the same steps as the expected list, but for the pending-permit ListBox and the
		/// PendingPermitWrap key.
		/// </summary>
		private void ParsePendingPermitListSettings()
		{
			XDocument xDoc = XDocument.Parse(_Settings);
			var columns = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPermit/lbxPendingPermit").Descendants("Column");
			List<ListColumn> colList = columns.Select(c => new ListColumn(c.Attributes("Name").SingleOrDefault().Value, true, int.Parse(c.Attributes("Order").SingleOrDefault().Value), double.Parse(c.Attributes("Width").SingleOrDefault().Value))).ToList();
			PendingPermitList.Columns.AddRange(colList);

			//// Do not yet try to be smart by collecting the full hierarchy and apply parent-settings to unexisting child settings !!!
			var textStyleNode = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPermit/lbxPendingPermit").Descendants("TextBlock").Descendants("Style").FirstOrDefault();
			ResourceDictionary TextBlockStyles = Application.Current.Resources.MergedDictionaries.Where(d => d.Source.ToString() == "UI/Styles/rsdTextBlocks.xaml").FirstOrDefault();
			if (TextBlockStyles != null)
			{
				if (textStyleNode != null)
				{
					switch (int.Parse(textStyleNode.Attributes("TextWrapping").SingleOrDefault().Value))
					{
						case 0: TextBlockStyles["PendingPermitWrap"] = TextWrapping.NoWrap; break;
						case 1: TextBlockStyles["PendingPermitWrap"] = TextWrapping.Wrap; break;
						case 2: TextBlockStyles["PendingPermitWrap"] = TextWrapping.WrapWithOverflow; break;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same steps as the expected list, but for the issued-permit ListBox and the
		/// IssuedPermitWrap key.
		/// </summary>
		private void ParseIssuedPermitListSettings()
		{
			XDocument xDoc = XDocument.Parse(_Settings);
			var columns = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPermit/lbxIssuedPermit").Descendants("Column");
			List<ListColumn> colList = columns.Select(c => new ListColumn(c.Attributes("Name").SingleOrDefault().Value, true, int.Parse(c.Attributes("Order").SingleOrDefault().Value), double.Parse(c.Attributes("Width").SingleOrDefault().Value))).ToList();
			IssuedPermitList.Columns.AddRange(colList);

			//// Do not yet try to be smart by collecting the full hierarchy and apply parent-settings to unexisting child settings !!!
			var textStyleNode = xDoc.Descendants("ListBoxes").Descendants("ListBox").Where(el => el.Attribute("Name").Value == "uctPermit/lbxIssuedPermit").Descendants("TextBlock").Descendants("Style").FirstOrDefault();
			ResourceDictionary TextBlockStyles = Application.Current.Resources.MergedDictionaries.Where(d => d.Source.ToString() == "UI/Styles/rsdTextBlocks.xaml").FirstOrDefault();
			if (TextBlockStyles != null)
			{
				if (textStyleNode != null)
				{
					switch (int.Parse(textStyleNode.Attributes("TextWrapping").SingleOrDefault().Value))
					{
						case 0: TextBlockStyles["IssuedPermitWrap"] = TextWrapping.NoWrap; break;
						case 1: TextBlockStyles["IssuedPermitWrap"] = TextWrapping.Wrap; break;
						case 2: TextBlockStyles["IssuedPermitWrap"] = TextWrapping.WrapWithOverflow; break;
					}
				}
			}
		}

		private void GetSplitterSettings()
		{
			XDocument xDoc = XDocument.Parse(_Settings);
			// Attributes here gathers WidthPercentage from all matching Splitter elements.
			// SingleOrDefault therefore throws if two such splitters both carry it, and returns
			// null (keeping 50) if none does.
			var node = xDoc.Descendants("Splitters").Descendants("Splitter").Where(el => el.Attribute("Name").Value == "ExpectedVisitor");
			if (node != null)
			{
				// When the text doesn't parse, TryParse sets the field to 0 rather than leaving
				// 50. For example, "abc" gives a position of 0.
				if (node.Attributes("WidthPercentage").SingleOrDefault() != null)
					double.TryParse(node.Attributes("WidthPercentage").SingleOrDefault().Value, out VisitorSpliterPosition);
			}

			// The Permit splitter follows the same rules and fills PermitSpliterPosition.
			var node2 = xDoc.Descendants("Splitters").Descendants("Splitter").Where(el => el.Attribute("Name").Value == "Permit");
			if (node2 != null)
			{
				if (node2.Attributes("WidthPercentage").SingleOrDefault() != null)
					double.TryParse(node2.Attributes("WidthPercentage").SingleOrDefault().Value, out PermitSpliterPosition);
			}
		}

		/// <summary>
		/// A null settings string makes the parse throw before the try is entered.
		/// </summary>
		public AdvancedFilter GetAdvancedFilterSettings()
		{
			XDocument xDoc = XDocument.Parse(_Settings);
			AdvancedFilter s = new AdvancedFilter();
			// A missing Filter entry, or one without Name or Value, makes its lookup throw. The
			// empty catch swallows that and returns the filter with only the fields assigned
			// before that point, so the order of the reads decides what survives.
			try
			{
				var node = xDoc.Descendants("AdvancedFilter").Descendants("Filter");
				if (node.Count() > 0)
				{
					// Only the exact text "True" enables the filter. SaveAdvancedFilter writes
					// bools as "True" or "False", which matches.
					s.Enabled = node.Where(el => el.Attribute("Name").Value == "Enabled").FirstOrDefault().Attribute("Value").Value == "True" ? true : false;
					s.VisitorName = node.Where(el => el.Attribute("Name").Value == "VisitorName").FirstOrDefault().Attribute("Value").Value;
					s.VisitorFirstName = node.Where(el => el.Attribute("Name").Value == "VisitorFirstName").FirstOrDefault().Attribute("Value").Value;
					s.VisitorLastName = node.Where(el => el.Attribute("Name").Value == "VisitorLastName").FirstOrDefault().Attribute("Value").Value;
					s.VisitorCompanyName = node.Where(el => el.Attribute("Name").Value == "VisitorCompanyName").FirstOrDefault().Attribute("Value").Value;
					Guid g;
					// A value that isn't a valid Guid leaves VisitorType at its default.
					if (Guid.TryParse(node.Where(el => el.Attribute("Name").Value == "VisitorType").FirstOrDefault().Attribute("Value").Value, out g))
						s.VisitorType = g;
					s.UseLocations = node.Where(el => el.Attribute("Name").Value == "UseLocations").FirstOrDefault().Attribute("Value").Value == "True" ? true : false;
					// For example, "3,,7" splits to "3" and "7" and becomes [3, 7], while an empty
					// value leaves TopLevelLocations unassigned. A non-integer entry throws into
					// the catch, so VisitName is then never read.
					string[] d = node.Where(el => el.Attribute("Name").Value == "TopLevelLocations").FirstOrDefault().Attribute("Value").Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (d.Count() > 0)
						s.TopLevelLocations = d.Select(i => int.Parse(i)).ToList();
					// Read last, so a filter saved before VisitName was stored keeps the values above.
					s.VisitName = node.Where(el => el.Attribute("Name").Value == "VisitName").FirstOrDefault().Attribute("Value").Value;
				}
			}
			catch
			{
			}
			return s;
		}

		/// <summary>
		/// Works on the row of SessionVariables.LoggedInUserId, not the User given to the
		/// constructor. If that user lacks SetGlobalUserSettings, the method returns without saving
		/// anything.
		/// </summary>
		public void SaveSettings()
		{
			BriroTo DB = new BriroTo(SessionVariables.ActiveConnectionString);

			// check if our user has sufficient permissions for setting the user config
			if (!DB.Users.SingleOrDefault(u => u.UserId == SessionVariables.LoggedInUserId).HasPermission(UserPermissions.SetGlobalUserSettings))
				return;

			// With no stored row, a new one is added for the logged-in user and inserted by the
			// final SaveChanges.
			UserSetting us = DB.UserSettings.SingleOrDefault(s => s.UserId == SessionVariables.LoggedInUserId);
			ResourceDictionary TextBlockStyles = Application.Current.Resources.MergedDictionaries.Where(d => d.Source.ToString() == "UI/Styles/rsdTextBlocks.xaml").FirstOrDefault();
			if (us == null)
			{
				us = new UserSetting();
				us.UserId = SessionVariables.LoggedInUserId;
				DB.UserSettings.AddObject(us);
			}

			// Clearing first means the stored Splitters element holds exactly the two entries
			// below. The edited element is then assigned back through the property.
			XElement eSplitters = us.Splitters;
			eSplitters.RemoveNodes();
			// Positions are formatted with the current culture, the same culture double.TryParse
			// uses on load. For example, 37.5 is written as "37,5" under a comma-decimal culture.
			eSplitters.Add(XElement.Parse(String.Format("<Splitter Name=\"ExpectedVisitor\" WidthPercentage=\"{0}\"/>", VisitorSpliterPosition)));
			eSplitters.Add(XElement.Parse(String.Format("<Splitter Name=\"Permit\" WidthPercentage=\"{0}\"/>", PermitSpliterPosition)));
			us.Splitters = eSplitters;

			XElement eLists = us.ListBoxes;
			// Every ListBox child is cleared, so a list skipped below loses whatever entry it had
			// stored before.
			eLists.RemoveNodes();

			//// Setting for expected visitor list
			XElement lbxExpected = XElement.Parse("<ListBox Name=\"uctPageVisitors/lbxExpected\" />");
			XElement eVisibleColumns_ExpectedLbx = XElement.Parse("<VisibleColumns/>");
			// Hidden columns are left out, so on reload they are simply absent. Width is
			// truncated, so 120.7 is written as "120". Only & is escaped before the name is parsed
			// as an attribute value.
			foreach (ListColumn c in ExpectedList.Columns.Where(c => c.Visible == true).OrderBy(c => c.Order))
				eVisibleColumns_ExpectedLbx.Add(XElement.Parse(String.Format("<Column Name=\"{0}\" Order=\"{1}\" Width=\"{2}\"/>", c.Name.Replace("&", "&amp;"), c.Order, (int)c.Width)));
			lbxExpected.Add(eVisibleColumns_ExpectedLbx);
			if (TextBlockStyles != null)
			{
				XElement exctTBExpected = XElement.Parse("<TextBlock/>");
				// The key must hold a TextWrapping value, since a missing key gives null and the
				// cast throws. Anything other than NoWrap is written as 2, so a list loaded with
				// Wrap (code 1) is later reloaded as WrapWithOverflow.
				if ((TextWrapping)TextBlockStyles["ExpectedVisitorWrap"] == TextWrapping.NoWrap)
					exctTBExpected.Add(XElement.Parse("<Style TextWrapping=\"0\"/>"));
				else
					exctTBExpected.Add(XElement.Parse("<Style TextWrapping=\"2\"/>"));
				lbxExpected.Add(exctTBExpected);
			}
			// The expected and on-site lists are always written, even with no columns, in which
			// case VisitableColumns is left empty.
			eLists.Add(lbxExpected);

			//// Settings for OnSite visitor list
			XElement lbxOnSite = XElement.Parse("<ListBox Name=\"uctPageVisitors/lbxOnSite\" />");
			XElement eVisibleColumns_OnSiteLbx = XElement.Parse("<VisibleColumns/>");
			foreach (ListColumn c in OnSiteList.Columns.Where(c => c.Visible == true).OrderBy(c => c.Order))
				eVisibleColumns_OnSiteLbx.Add(XElement.Parse(String.Format("<Column Name=\"{0}\" Order=\"{1}\" Width=\"{2}\"/>", c.Name.Replace("&", "&amp;"), c.Order, (int)c.Width)));
			lbxOnSite.Add(eVisibleColumns_OnSiteLbx);
			if (TextBlockStyles != null)
			{
				XElement exctTBOnSite = XElement.Parse("<TextBlock/>");
				if ((TextWrapping)TextBlockStyles["OnSiteVisitorWrap"] == TextWrapping.NoWrap)
					exctTBOnSite.Add(XElement.Parse("<Style TextWrapping=\"0\"/>"));
				else
					exctTBOnSite.Add(XElement.Parse("<Style TextWrapping=\"2\"/>"));
				lbxOnSite.Add(exctTBOnSite);
			}
			eLists.Add(lbxOnSite);

			//// Settings for UserList
			if (UserList.Columns.Count > 0)
			{
				// Written only when the list has columns. With none, its earlier entry stays
				// removed because eLists was cleared.
				XElement lbxUsers = XElement.Parse("<ListBox Name=\"uctUser/lsvUsers\" />");
				XElement eVisibleColumns_UserLbx = XElement.Parse("<VisibleColumns/>");
				foreach (ListColumn c in UserList.Columns.Where(c => c.Visible == true).OrderBy(c => c.Order))
					eVisibleColumns_UserLbx.Add(XElement.Parse(String.Format("<Column Name=\"{0}\" Order=\"{1}\" Width=\"{2}\"/>", c.Name.Replace("&", "&amp;"), c.Order, (int)c.Width)));
				lbxUsers.Add(eVisibleColumns_UserLbx);
				eLists.Add(lbxUsers);
			}

			//// Settings for PendingPermitList
			if (PendingPermitList.Columns.Count > 0)
			{
				// Skipped, like the user list, when the list has no columns. Its wrapping follows
				// the same NoWrap-or-2 rule as above.
				XElement lbxPendingPermit = XElement.Parse("<ListBox Name=\"uctPermit/lbxPendingPermit\" />");
				XElement eVisibleColumns_PendingPermitLbx = XElement.Parse("<VisibleColumns/>");
				foreach (ListColumn c in PendingPermitList.Columns.Where(c => c.Visible == true).OrderBy(c => c.Order))
					eVisibleColumns_PendingPermitLbx.Add(XElement.Parse(String.Format("<Column Name=\"{0}\" Order=\"{1}\" Width=\"{2}\"/>", c.Name.Replace("&", "&amp;"), c.Order, (int)c.Width)));
				lbxPendingPermit.Add(eVisibleColumns_PendingPermitLbx);
				if (TextBlockStyles != null)
				{
					XElement exctTBPendingPermit = XElement.Parse("<TextBlock/>");
					if ((TextWrapping)TextBlockStyles["PendingPermitWrap"] == TextWrapping.NoWrap)
						exctTBPendingPermit.Add(XElement.Parse("<Style TextWrapping=\"0\"/>"));
					else
						exctTBPendingPermit.Add(XElement.Parse("<Style TextWrapping=\"2\"/>"));
					lbxPendingPermit.Add(exctTBPendingPermit);
				}
				eLists.Add(lbxPendingPermit);
			}

			//// Settings for IssuedPermittList
			if (IssuedPermitList.Columns.Count > 0)
			{
				// Same rules as the pending-permit list, but using the IssuedPermitWrap key.
				XElement lbxIssuedPermit = XElement.Parse("<ListBox Name=\"uctPermit/lbxIssuedPermit\" />");
				XElement eVisibleColumns_IssuedPermitLbx = XElement.Parse("<VisibleColumns/>");
				foreach (ListColumn c in IssuedPermitList.Columns.Where(c => c.Visible == true).OrderBy(c => c.Order))
					eVisibleColumns_IssuedPermitLbx.Add(XElement.Parse(String.Format("<Column Name=\"{0}\" Order=\"{1}\" Width=\"{2}\"/>", c.Name.Replace("&", "&amp;"), c.Order, (int)c.Width)));
				lbxIssuedPermit.Add(eVisibleColumns_IssuedPermitLbx);
				if (TextBlockStyles != null)
				{
					XElement exctTBIssuedPermit = XElement.Parse("<TextBlock/>");
					if ((TextWrapping)TextBlockStyles["IssuedPermitWrap"] == TextWrapping.NoWrap)
						exctTBIssuedPermit.Add(XElement.Parse("<Style TextWrapping=\"0\"/>"));
					else
						exctTBIssuedPermit.Add(XElement.Parse("<Style TextWrapping=\"2\"/>"));
					lbxIssuedPermit.Add(exctTBIssuedPermit);
				}
				eLists.Add(lbxIssuedPermit);
			}

			us.ListBoxes = eLists;

			// One commit covers any new row, the splitters and the lists together.
			DB.SaveChanges();
		}

		/// <summary>
		/// Unlike SaveSettings, no permission check runs here. A new row is committed at once,
		/// before its filter element is edited, and then committed again at the end.
		/// </summary>
		public void SaveAdvancedFilter(AdvancedFilter FilterSettings)
		{
			BriroTo DB = new BriroTo(SessionVariables.ActiveConnectionString);
			UserSetting us = DB.UserSettings.SingleOrDefault(s => s.UserId == SessionVariables.LoggedInUserId);
			if (us == null)
			{
				us = new UserSetting();
				us.UserId = SessionVariables.LoggedInUserId;
				DB.UserSettings.AddObject(us);
				DB.SaveChanges();
			}

			XElement e = us.AdvancedFilter;
			// Previous entries are cleared, so exactly the nine entries below are stored.
			// Free-text values go through SecurityElement.Escape so that quotes, angle brackets
			// and ampersands survive XElement.Parse. A null text is written as an empty Value,
			// since Escape returns null for it.
			e.RemoveNodes();
			e.Add(XElement.Parse(String.Format("<Filter Name=\"Enabled\" Value=\"{0}\"/>", FilterSettings.Enabled)));
			e.Add(XElement.Parse(String.Format("<Filter Name=\"VisitorName\" Value=\"{0}\"/>", SecurityElement.Escape(FilterSettings.VisitorName))));
			e.Add(XElement.Parse(String.Format("<Filter Name=\"VisitorFirstName\" Value=\"{0}\"/>", SecurityElement.Escape(FilterSettings.VisitorFirstName))));
			e.Add(XElement.Parse(String.Format("<Filter Name=\"VisitorLastName\" Value=\"{0}\"/>", SecurityElement.Escape(FilterSettings.VisitorLastName))));

			e.Add(XElement.Parse(String.Format("<Filter Name=\"VisitorCompanyName\" Value=\"{0}\"/>", SecurityElement.Escape(FilterSettings.VisitorCompanyName))));
			e.Add(XElement.Parse(String.Format("<Filter Name=\"VisitorType\" Value=\"{0}\"/>", FilterSettings.VisitorType)));
			// VisitName is written in the middle here, but GetAdvancedFilterSettings reads it
			// last.
			e.Add(XElement.Parse(String.Format("<Filter Name=\"VisitName\" Value=\"{0}\"/>", SecurityElement.Escape(FilterSettings.VisitName))));

			e.Add(XElement.Parse(String.Format("<Filter Name=\"UseLocations\" Value=\"{0}\"/>", FilterSettings.UseLocations)));
			// Locations are joined with commas, so [3, 7] is written as "3,7". A null list gives
			// an empty value, which the reader leaves unassigned.
			e.Add(XElement.Parse(String.Format("<Filter Name=\"TopLevelLocations\" Value=\"{0}\"/>", FilterSettings.TopLevelLocations != null ? String.Join(",", FilterSettings.TopLevelLocations.Select(x => x.ToString()).ToArray()) : string.Empty)));
			us.AdvancedFilter = e;
			// Commits the edited AdvancedFilter element. Like SaveSettings, it leaves _Settings
			// unchanged.
			DB.SaveChanges();
		}
	}

}
