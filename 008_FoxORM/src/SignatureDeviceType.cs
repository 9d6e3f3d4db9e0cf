/*
 * Each Enc image kind is its plain kind plus 3, for example PNG 3 and EncPNG 6.
 */
namespace Fox.ORM
{
  public enum SignatureDeviceType
  {
			TOPAZ = 0,
			InkCanvas = 1,
			ImgBMP = 2,
			ImgPNG = 3,
			ImgJPG = 4,
			EncImgBMP = 5,
			EncImgPNG = 6,
			EncImgJPG = 7

		}

}
