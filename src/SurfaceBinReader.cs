/// <summary>
/// Loads the surface map file when constructed and decodes each cell's stored value: point type is
/// value / 2, and resource level is value % 2 × 5. For example, 7 gives type 3 and level 5;
/// positions outside the grid give zeros.
/// </summary>
public class SurfaceBinReader : MapBinReaderBase
{
    private string filePath = "mapConfig/res_map_land.sbin.surface";

    public SurfaceBinReader()
    {
        Load(filePath);
    }

    public void GetSurface(int posX, int posY, out int pointType, out int resLevel)
    {
        if (posX < 0 || posX >= pointNumPerLine || posY < 0 || posY >= pointNumPerLine)
        {
            pointType = 0;
            resLevel = 0;
            return;
        }
        SetCurPos(posX, posY);
        int data = ReadInt(1);
        int curPos = data;
        pointType = curPos / 2;
        resLevel = curPos % 2 * 5;
    }
}
