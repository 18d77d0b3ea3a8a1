/*
 * Fixed groups of FileType values: marketing info accepts the three image kinds plus Pdf,
 * hierarchy entries accept Image only, and ImageTypes lists the three image kinds.
 */
namespace Dial.Weltarel.Data.Model.Base
{
    public static class FileTypes
    {
        public static readonly FileType[] ForMarketingInfo = new[]{
            FileType.Image,
            FileType.ApplicationImage,
            FileType.MetricImage,
            FileType.Pdf};

        public static readonly FileType[] ForHierarchy = new[]{
            FileType.Image};

        public static readonly FileType[] ImageTypes = new[]{
            FileType.Image,
            FileType.ApplicationImage,
            FileType.MetricImage };
    }
}
