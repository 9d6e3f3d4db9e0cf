/*
 * Manages mappings between scanner media data, held as byte arrays, and the user or issuable item
 * that data identifies, by calling stored procedures on a BriroTo context. Each public method
 * opens its own context from the connection string given to the constructor and disposes it when
 * done. Each also catches every exception, writes the message to the console, and returns false or
 * whatever list was built so far. Output ids come back through ObjectParameter values, which
 * ConvertGuidParameter turns into nullable Guids, and scanner types are written as numbers and
 * read back as strings parsed with Enum.Parse.
 */
using FenraFen.Peripherals.Enums;
using System;
using System.Collections.Generic;
using System.Data.Objects;
namespace Fox.ORM.Classes
{
    public class DeviceMediaAdmin
    {
        /// <summary>
        /// The string is kept for the instance's lifetime, and every method creates a fresh context
        /// from it, so no context is shared between calls.
        /// </summary>
        string _connStr = "";
        public DeviceMediaAdmin(string connection)
        {
            _connStr = connection;
        }

        /// <summary>
        /// Convenience overload that packs the arguments into a DeviceMediaMapping and passes it to
        /// the ref overload. DeviceMediaTypeId is cast straight to DeviceScannerType. The id
        /// written back by the ref overload stays in the local item and is not returned.
        /// </summary>
        public bool UpdateDeviceMediaMapping(int DeviceMediaTypeId, byte[] MappingData, Guid? UserId = null, Guid? IssuableItemId = null, string Description = "", Guid? DeviceMediaMappingId = null)
        {
            bool status = false;

            DeviceMediaMapping itemToSend = new DeviceMediaMapping();

            itemToSend.DeviceMediaMappingId = DeviceMediaMappingId;
            itemToSend.DeviceType = (DeviceScannerType)DeviceMediaTypeId;
            itemToSend.MappingData = MappingData;
            itemToSend.UserId = UserId;
            itemToSend.IssuableItemId = IssuableItemId;
            itemToSend.Description = Description;

            status = UpdateDeviceMediaMapping(ref itemToSend);

            return status;
        }

        /// <summary>
        /// Adds or amends a mapping through AddOrAmendDeviceMediaMapping, passing the scanner type
        /// as an int. The DeviceMediaMappingId already on the item is not sent; on success, the
        /// procedure's RowId output replaces it. A result of zero or less, or any exception
        /// (including a malformed RowId in Guid.Parse), returns false and leaves the id as it was.
        /// </summary>
        public bool UpdateDeviceMediaMapping(ref DeviceMediaMapping itemToSend)
        {
            bool status = false;

            BriroTo db = new BriroTo(_connStr);
            using (db)
            {
                try
                {
                    // RowId is an output parameter; its Value is filled only after the procedure
                    // has run.
                    ObjectParameter rowId = new ObjectParameter("RowId", typeof(Guid));
                    int result = db.AddOrAmendDeviceMediaMapping(Convert.ToInt32(itemToSend.DeviceType), itemToSend.MappingData, itemToSend.UserId, itemToSend.IssuableItemId, itemToSend.Description, rowId);
                    if (result > 0)
                    {
                        itemToSend.DeviceMediaMappingId = ConvertGuidParameter(rowId);
                        status = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DeviceMediaAdmin::UpdateDeviceMediaMapping Exception: {0}", ex.Message);
                    status = false;
                }
            }

            return status;
        }

        /// <summary>
        /// Deletes each id with its own call and context, continuing past failures. Returns true if
        /// at least one delete reported success, and false for an empty list or when every delete
        /// fails.
        /// </summary>
        public bool DeleteDeviceMediaMappingByIdList(List<Guid> DeviceMediaMappingIdList)
        {
            bool status = false;

            foreach(Guid deviceMediaMappingId in DeviceMediaMappingIdList)
            {
                if(DeleteDeviceMediaMappingById(deviceMediaMappingId)) status = true;
            }

            return status;
        }
        
        public bool DeleteDeviceMediaMappingById(Guid DeviceMediaMappingId)
        {
            bool status = false;

            BriroTo db = new BriroTo(_connStr);
            using (db)
            {
                try
                {
                    // Success means the procedure reported at least one affected row, so an id
                    // that matches nothing returns false.
                    int result = db.DeleteDeviceMediaMappingById(DeviceMediaMappingId);
                    if (result >= 1) status = true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DeviceMediaAdmin::DeleteDeviceMediaMappingById Exception: {0}", ex.Message);
                    status = false;
                }
            }

            return status;
        }

        /// <summary>
        /// Deletes every mapping of the named type and returns the rows the procedure reports,
        /// copying only id, type, user and mapping data. If Enum.Parse meets a type name outside
        /// DeviceScannerType it throws, and the rows mapped before that point are still returned.
        /// </summary>
        public List<DeviceMediaMapping> DeleteDeviceMediaMappingsByType(string DeviceMediaType)
        {
            List<DeviceMediaMapping> resultList = new List<DeviceMediaMapping>();
            BriroTo db = new BriroTo(_connStr);
            using (db)
            {
                try
                {                    
                    var ret = db.DeleteDeviceMediaMappingsByType(DeviceMediaType);
                    if (ret != null)
                    {
                        foreach (DeleteDeviceMediaMappingsByType_Result item in ret)
                        {
                            if (item != null)
                            {
                                DeviceMediaMapping newItem = new DeviceMediaMapping();
                                newItem.DeviceMediaMappingId = item.DeviceMediaMappingId;
                                newItem.DeviceType = (DeviceScannerType)Enum.Parse(typeof(DeviceScannerType), item.DeviceMediaType);
                                newItem.UserId = item.UserId;
                                newItem.MappingData = item.MappingData;
                                resultList.Add(newItem);
                            }
                        }
                    }                                            
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DeviceMediaAdmin::DeleteDeviceMediaMappingsByType Exception: {0}", ex.Message);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Returns the mappings listed for an issuable item, keeping only rows whose IsIssuableItem
        /// is above zero. Only id, type, description and dates are copied; MappingData and the
        /// owner ids are not. Any error yields the rows collected so far.
        /// </summary>
        public List<DeviceMediaMapping> ReadDeviceMediaMappingsByIssuableItem(Guid IssuableItemId)
        {
            List<DeviceMediaMapping> resultList = new List<DeviceMediaMapping>();

            BriroTo db = new BriroTo(_connStr);
            using (db)
            {
                try
                {
                    var ret = db.ReadDeviceMediaMappingsByIssuableItemId(IssuableItemId);
                    if (ret != null)
                    {
                        foreach (var item in ret)
                        {
                            if (item.IsIssuableItem > 0)
                            {
                                DeviceMediaMapping newItem = new DeviceMediaMapping();
                                newItem.DeviceMediaMappingId = item.DeviceMediaMappingId;
                                newItem.DeviceType = (DeviceScannerType)Enum.Parse(typeof(DeviceScannerType), item.Type);
                                newItem.Description = item.Description;
                                newItem.CreatedDate = item.CreatedDate;
                                newItem.LastUsedDate = item.LastUsedDate;
                                resultList.Add(newItem);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DeviceMediaAdmin::ReadDeviceMediaMappingsByIssuableItem Exception: {0}", ex.Message);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Works like the issuable-item read, but is keyed by user and filters on IsUser above
        /// zero.
        /// </summary>
        public List<DeviceMediaMapping> ReadDeviceMediaMappingsByUser(Guid UserId)
        {
            List<DeviceMediaMapping> resultList = new List<DeviceMediaMapping>();

            BriroTo db = new BriroTo(_connStr);
            using (db)
            {
                try
                {
                    var ret = db.ReadDeviceMediaMappingsByUserId(UserId);
                    if (ret != null)
                    {
                        foreach (var item in ret)
                        {
                            if (item.IsUser > 0)
                            {
                                DeviceMediaMapping newItem = new DeviceMediaMapping();
                                newItem.DeviceMediaMappingId = item.DeviceMediaMappingId;
                                newItem.DeviceType = (DeviceScannerType)Enum.Parse(typeof(DeviceScannerType), item.Type);
                                newItem.Description = item.Description;
                                newItem.CreatedDate = item.CreatedDate;
                                newItem.LastUsedDate = item.LastUsedDate;
                                resultList.Add(newItem);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DeviceMediaAdmin::ReadDeviceMediaMappingsByIssuableItem Exception: {0}", ex.Message);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Looks up which user or issuable item the scanned inputData maps to, passing
        /// DeviceMediaTypeId through as given. The ref ids are overwritten only when the procedure
        /// returns a positive result; otherwise they keep the caller's values. Returns true only if
        /// at least one of the two output ids came back non-blank.
        /// </summary>
        public bool MatchDeviceMediaInput(int? DeviceMediaTypeId, byte[] inputData, ref Guid? retUserId, ref Guid? retIssuableItemId)
        {
            bool status = false;

            BriroTo db = new BriroTo(_connStr);
            using (db)
            {
                try
                {
                    ObjectParameter guidUserId = new ObjectParameter("UserId", typeof(Guid));
                    ObjectParameter guidIssuableItemId = new ObjectParameter("IssuableItemId", typeof(Guid));
                    int result = db.MatchDeviceMediaMapping(DeviceMediaTypeId, inputData, guidUserId, guidIssuableItemId);
                    if (result > 0)
                    {
                        retUserId = ConvertGuidParameter(guidUserId);
                        retIssuableItemId = ConvertGuidParameter(guidIssuableItemId);

                        if (retUserId != null || retIssuableItemId != null)
                        {
                            status = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DeviceMediaAdmin::MatchDeviceMediaInput Exception: {0}", ex.Message);
                }
            }

            return status;
        }

        /// <summary>
        /// Turns an output parameter into a Guid?: a null parameter, a null value or blank text
        /// gives null. Any other text goes through Guid.Parse, which throws on malformed input;
        /// every caller runs this inside its try block.
        /// </summary>
        Guid? ConvertGuidParameter(ObjectParameter inputParam)
        {
            Guid? result = null;

            if (inputParam != null)
            {
                if (inputParam.Value != null)
                {
                    var vStr = inputParam.Value.ToString().Trim();
                    if (vStr != "")
                    {
                        result = Guid.Parse(vStr);
                    }
                }
            }

            return result;
        }
    }
}
