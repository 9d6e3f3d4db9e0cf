/*
 * Background stretch modes take 1 to 4, and tile modes take steps of ten from 10 to 50, so the two
 * groups never overlap.
 */
namespace Fox.ORM
{
    public enum ScreenStyles
    {
        BackgroundStretchNone = 1,
        BackgroundStretchFill = 2,
        BackgroundStretchUniform = 3,
        BackgroundStretchUniformToFill = 4,

        BackgroundTileNone = 10,
        BackgroundTileTile = 20,
        BackgroundTileFlipX = 30,
        BackgroundTileFlipY = 40,
        BackgroundTileFlipXY = 50


    }
}
