public partial class RMScript
{
    public enum TerrainPickerRegionType
    {
    }

    public class AnimalCollective
    {
    }

    public string baseMix;
    public string forestMix;

    /// <summary>
    /// Keeps the engine's terrain of that name in terrainList and paints with its mixes from now on.
    /// </summary>
    private void GetTerrain(string strName)
    {
        if (!terrainList.ContainsKey(strName))
        {
            terrainList.Add(strName, new TerrainData(strName));
        }
        baseMix = terrainList[strName].mBaseMix;
        forestMix = terrainList[strName].mForestMix;
    }
}
