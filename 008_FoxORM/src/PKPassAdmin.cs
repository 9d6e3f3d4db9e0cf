/*
 * Style, image, field and barcode codes for PKPass email templates. Where None is present it is 0,
 * so it is also the default.
 */
using System.Data.Entity;

namespace Fox.ORM
{
    public enum EmailTemplatePKPassStyle { EventTicket = 1, Generic = 2, Coupon = 3, StoreCard = 4, BoardingPass = 5 }
    public enum EmailTemplatePKPassImageType { None = 0, Location = 1, UserPhoto = 2, Upload = 9 }
    public enum EmailTemplateFieldType { Header = 1, Primary = 2, Secondary = 3, Auxiliary = 4, Back = 5 }
    public enum EmailTemplateBarcodeFormat { None = 0, QR = 1, PDF417 = 2, Aztec = 3, Code128 = 4 }

}
