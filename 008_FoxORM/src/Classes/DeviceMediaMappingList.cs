using System;
using System.Collections.Generic;
using System.Linq;
using FenraFen.Peripherals.Enums;

namespace Fox.ORM.Classes
{
    /// <summary>
    /// Collects scanner mappings in memory, at most one per user or issued item, and writes them to
    /// the database only when Save is called.
    /// </summary>
    public class DeviceMediaMappingList
    {
        // list of devicemediamappings
        List<DeviceMediaMapping> _MappingList = new List<DeviceMediaMapping>();

        // connection string
        String _strConn = "";

        /// <summary>
        ///  returns the help text for the Linked Item Scan Type column
        /// </summary>
        /// <returns></returns>
        public static String GetHelpBoxText()
        {
            // The list of allowed scanner type names is built into the text each time this is
            // called.
            String helpText = String.Format("If defined in the imported file, the 'Linked<br>Item Scanner Type' must be one of the<br>following values:<br>{0}", DeviceMediaMapping.GetDeviceTypeNames());

            return helpText;
        }

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="strConn"></param>
        public DeviceMediaMappingList(String strConn)
        {
            // An empty connection string is accepted here, but Save then returns 0 without writing
            // anything.
            _strConn = strConn;
        }

        /// <summary>
        /// either add the item or ammend an existing entry
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="issuableItemId"></param>
        /// <param name="Description"></param>
        /// <param name="mappingData"></param>
        /// <param name="deviceType"></param>
        private void AddOrAmendItem(Guid? UserId = null, Guid? issuableItemId = null, String Description = null, String mappingData = null, String deviceType = null)
        {
            // find the existing entry
            DeviceMediaMapping deviceMediaMapping = null;

            // A user id takes priority, so an item id passed together with a user id is never used
            // to look up an entry.
            if (UserId != null)
            {
                // Only the first match is taken, and because new entries are added only when no
                // match is found, there is at most one entry per user.
                deviceMediaMapping = _MappingList.Where(i => i.UserId == UserId).FirstOrDefault();
            }
            else if (issuableItemId != null)
            {
                // Matching by item id is done only when no user id is given.
                deviceMediaMapping = _MappingList.Where(i => i.IssuableItemId == issuableItemId).FirstOrDefault();
            }

            // This records whether the entry must be appended after it is filled in, because an
            // entry that already exists is changed in place inside the list.
            Boolean isNewItem = false;

            if (deviceMediaMapping == null)
            {
                // this is a new entry
                deviceMediaMapping = new DeviceMediaMapping();
                // With both ids null, the new entry has neither id and Save will skip it.
                deviceMediaMapping.IssuableItemId = issuableItemId;
                deviceMediaMapping.UserId = UserId;

                isNewItem = true;
            }

            // update/ammend the media
            if (deviceMediaMapping != null)
            {
                // A null argument leaves the current value alone, so repeated calls for the same
                // id merge their fields.
                if (Description != null)
                {
                    deviceMediaMapping.Description = Description;
                }

                // Each character becomes two bytes in UTF-16 order, so "AB" becomes four bytes.
                // Reading the data back needs the same per-character layout.
                if (mappingData != null)
                {
                    // convert this string to an array of bytes
                    byte[] imageData = new byte[mappingData.Length * 2];
                    // The byte count is twice the character count, which copies the whole char
                    // array exactly.
                    Buffer.BlockCopy(mappingData.ToCharArray(), 0, imageData, 0, imageData.Length);
                    // Non-null mapping data replaces any earlier data for this entry; it is never
                    // added to it.
                    deviceMediaMapping.MappingData = imageData;
                }

                // Unrecognised text is not rejected at this point.
                if (deviceType != null)
                {
                    // This default is overwritten by TryParse, which sets its out value to the
                    // enum's zero value when parsing fails, so an invalid name gives that value
                    // and not Linear.
                    DeviceScannerType devType = DeviceScannerType.Linear;
                    // Parsing ignores case, so "linear" and "LINEAR" both match. Numeric strings
                    // also parse, even when no member has that value.
                    Enum.TryParse(deviceType, true, out devType);

                    // The type is set whenever a type string was given, even if the parse failed.
                    deviceMediaMapping.DeviceType = devType;
                }
            }

            // Appending only after the fields are set means later searches always see a filled-in
            // entry.
            if (isNewItem)
            {
                // we will save this as a new item
                _MappingList.Add(deviceMediaMapping);
            }
        }

        

        /// <summary>
        /// adds or ammends the issuable item data
        /// </summary>
        /// <param name="issuableItemId"></param>
        /// <param name="Description"></param>
        /// <param name="mappingData"></param>
        public void AddIssuableItemData(Guid issuableItemId, String Description, String mappingData)
        {
            // Empty data is ignored, so the description passed with it is dropped as well.
            if (String.IsNullOrEmpty(mappingData)) return;

            // The description passed here replaces the one on an existing entry for this item.
            AddOrAmendItem(null, issuableItemId, Description, mappingData);
        }

        /// <summary>
        /// add or ammend the issuable item device scan type
        /// </summary>
        /// <param name="issuableItemId"></param>
        /// <param name="Description"></param>
        /// <param name="deviceType"></param>
        public void AddIssuableItemDeviceType(Guid issuableItemId, String Description, String deviceType)
        {
            // Empty type text is ignored, so the description passed with it is not stored.
            if (String.IsNullOrEmpty(deviceType)) return;

            AddOrAmendItem(null, issuableItemId, Description, null, deviceType);
        }

        /// <summary>
        /// adds or ammends the user data
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mappingData"></param>
        public void AddUserData(Guid userId, String mappingData)
        {
            // Empty data is ignored, so a blank cell in an import never clears earlier data.
            if (String.IsNullOrEmpty(mappingData)) return;

            // No description is passed, so any description set earlier for this user is kept.
            AddOrAmendItem(userId, null, null, mappingData);
        }

        /// <summary>
        /// adds or ammends the user device type
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="deviceType"></param>
        public void AddUserDeviceType(Guid userId, String deviceType)
        {
            // Empty type text is ignored, so any type set earlier is kept.
            if (String.IsNullOrEmpty(deviceType)) return;

            AddOrAmendItem(userId, null, null, null, deviceType);
        }

        /// <summary>
        /// adds or ammends the user description
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="description"></param>
        public void AddUserDescription(Guid userId, String description)
        {
            // An empty description is ignored, and Save makes one later if none has been set.
            if (String.IsNullOrEmpty(description)) return;

            AddOrAmendItem(userId, null, description, null, null);
        }

        /// <summary>
        /// save all items to the database
        /// </summary>
        /// <returns></returns>
        public int Save()
        {
            // The return value counts saves that succeeded, not the number of entries held.
            Int32 recordsSaved = 0;

            // Without a connection nothing is written and 0 is returned.
            if (String.IsNullOrEmpty(_strConn)) return recordsSaved;

            // An empty list returns 0 without creating the admin object.
            if (_MappingList.Count < 1) return recordsSaved;

            DeviceMediaAdmin media = new DeviceMediaAdmin(_strConn);

            // The list is not changed during the loop, so indexing by position is stable.
            for (int i = 0; i < _MappingList.Count(); i++)
            {
                // The mapping is passed by ref, so the update call can replace the local variable
                // without changing the list entry.
                DeviceMediaMapping thisMapping = _MappingList[i];

                // Entries with neither a user id nor an item id are skipped without being counted.
                if (thisMapping != null && (thisMapping.IssuableItemId != null || thisMapping.UserId != null) )
                {
                    // make sure that we have a name
                    if (String.IsNullOrEmpty(thisMapping.Description))
                    {
                        // A description is created only for entries that still have none when
                        // saving.
                        thisMapping.CreateDescription();
                    }

                    // we can't save media without an item or person
                    Boolean success = media.UpdateDeviceMediaMapping(ref thisMapping);

                    // A failed save is not retried; it is just left out of the count.
                    if (success)
                        recordsSaved++;
                }
            }

            // This can be less than the list size when saves fail or entries are skipped.
            return recordsSaved;
        }
    }
}
