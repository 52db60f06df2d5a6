using System;

public partial class RMScript
{
    /// <summary>
    /// Stores player 1's tier, from 0 at _gtStartingPlayerLevel to 4 at _gtMaxPlayerLevel, in the
    /// map variable named by _gtPlayerTier.
    /// </summary>
    private void UtilsGT_PreInit()
    {
        int nLevel = Math.Min(Math.Max(GetPlayerLevel(1), _gtStartingPlayerLevel), _gtMaxPlayerLevel);
        VariableSet(_gtPlayerTier, ((nLevel - _gtStartingPlayerLevel) / _gtLevelsPerTier).ToString());
    }

    /// <summary>
    /// One immediate trigger that sets the tier's quest variable and scales Gaia's nuggets to it.
    /// </summary>
    private void UtilsGT_Init()
    {
        int nTier = int.Parse(VariableGet(_gtPlayerTier, "0"));
        CreateTrigger("UtilsGT_" + _gtCurrentTrackingIndex, true, true);
        _gtCurrentTrackingIndex++;

        TriggerEffect_QuestVarSet(_gtPlayerTier, nTier);
        TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[nTier], "Assign");
        TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[nTier], "Assign");
        TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[nTier], "Assign");
    }
}
