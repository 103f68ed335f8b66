/*
 * Adds a header step to SpeFileWithoutSeek. When the version fields read 2.500, it decodes the
 * comment and the region-of-interest table from the in-memory header bytes. readVersion must run
 * first, and metainformationBytes must already be set.
 */
namespace Image_Importer
{
    public class AndorFileWithoutSeek : SpeFileWithoutSeek
    {
        public void readHeaderInformation()
        {
            int[] xDimDet_Pos = { 0,0,20,0,0,0,0,6,0,0,198,18,0,664,668,0,1428,1446,1480,0,0,10 };
            int[] yDimDet_Pos = { -1,-1,int.MaxValue,0,0,-1,0,int.MaxValue,0,0,int.MaxValue,int.MaxValue,0,int.MaxValue,int.MaxValue,0,int.MaxValue,int.MaxValue,int.MaxValue,0,0,0 };

            if (metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED == 500)
            { 

                byte[] b0r = new byte[4];
                byte[] b1r = new byte[8];

                //read Comment
                readComment();

                //read ROI
                readROI();
            }

        }
    }
}
