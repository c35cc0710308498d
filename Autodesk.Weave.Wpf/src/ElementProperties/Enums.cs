/*
 * Enumerations of spacing steps, text styles and surface levels, each with None as its zero value.
 */
namespace Autodesk.Weave.Wpf.ElementProperties
{
    public enum Spacing
    {
        None,
        Xxs,
        Xs,
        S,
        M,
        L,
        Xl,
        Xxl
    }
    public enum TextVariant
    {
        None,
        H1Regular,
        H1Medium,
        H1Bold,

        H2Regular,
        H2Medium,
        H2Bold,

        H3Regular,
        H3Medium,
        H3Bold,

        BodyRegular,
        BodyMedium,
        BodyBold,

        CaptionRegular,
        CaptionMedium,
        CaptionBold
    }

    /// <summary>
    /// Values carry explicit numbers, so a cast to int gives the level number; for example,
    /// Level250 gives 250.
    /// </summary>
    public enum SurfaceLevel
    {
        None = 0,
        Level100 = 100,
        Level200 = 200,
        Level250 = 250,
        Level300 = 300,
        Level350 = 350,
    }
}
