using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using FenraFen.Peripherals.Enums;

namespace FenraFen.Peripherals.Interfaces
{
    public delegate bool BarcodeScannedFlagEventHandler(string Barcode, bool Toggle, bool EntranceOnly);
    public delegate void BarcodeScannedEventHandler(byte[] data, GenericDeviceScannerInputType InputType, DeviceScannerType ScannerType);
    public delegate bool FireInputTypesHandler(byte[] data, GenericDeviceScannerInputType InputType, DeviceScannerType ScannerType);
    public delegate void CardScannedEventHandler(string LUID, byte[] cardData, int InputType, FireInputTypesHandler CallbackProc);

    public interface IBaseDeviceData
    {
        string Data { get; }
        int InputType { get; }
    }

    public interface IGenericCardConfigurationOption
    {
        string Name { get; set; }
        string Data { get; set; }
        bool NumericOnly { get; set; }
    }

    public interface IGenericCardConfiguration
    {
        DeviceScannerType thisType { get; }
        DeviceScannerInputCategory deviceInputCategory { get; }
        bool ShowInConfigratorList { get; }
        List<IGenericCardConfigurationOption> ConfigOptions { get; }
        bool HasDataOption { get; }
        bool NumericOnly { get; }
        bool CanSetInputType { get; }
        CardConfigurationImportance Importance { get; }
        string Name { get; }
        int AutoDetectTimeout { get; }
        bool HasAdminApp { get; }
        string AdminAppPath { get; }
        bool LaunchAdminApp();
    }

    public interface IGenericDeviceScanner
    {
        bool IsConfigured { get; set; }
        DeviceScannerType thisType { get; }
        bool ShowInConfigratorList { get; }
        bool StartDevice(ContentControl Parent);
        void StopDevice();
        void SendData(string input, bool SendAsFirstScanner);
        void AddDeviceDelegates(bool Add, BarcodeScannedFlagEventHandler PassBarcodeScannedDelegate, BarcodeScannedFlagEventHandler VisitUserBarcodeScannedDelegate, BarcodeScannedFlagEventHandler UserBarcodeScannedDelegate, BarcodeScannedFlagEventHandler IssuableItemBarcodeScannedDelegate, BarcodeScannedFlagEventHandler IssuableItemIssueBarcodeScannedDelegate, BarcodeScannedFlagEventHandler BarcodeScannedDelegate, BarcodeScannedEventHandler RawBarcodeScannedDelegate, Action<Bitmap, object> ScannerCameraFrameDelegate, FireInputTypesHandler FireInputTypesDelegate);
        void ClearRedactedUsersDeviceData(List<byte[]> deletedMappingData);
        event FireInputTypesHandler FireInputTypes;
    }

    public interface IGenericCardManager : IGenericCardConfiguration, IDisposable
    {
        string LogicalUnit { get; }
        void Init(ContentControl Parent, string Data, int inputType);
        event CardScannedEventHandler cardScanned;
        FireInputTypesHandler callbackProc { get; set; }
        void ClearRedactedUsersDeviceData(List<byte[]> deletedMappingData);
    }

    public interface IDeviceMediaList
    {
    }

    /// <summary>
    /// A scanner's saved settings: its type's name, its data and its input type.
    /// </summary>
    public interface IConfigDeviceData
    {
        string ScannerType { get; }
        string DataString { get; }
        int InputType { get; }
    }
}
