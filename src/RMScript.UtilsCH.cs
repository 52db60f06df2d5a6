/*
 * Turns a player's civilisation, read through GetPlayerCiv, into a row index in parallel
 * per-civilisation tables, then derives prototype names from that row: factory buildings, a
 * fortress and a lookout tower built from a prefix, units picked by tier, and wall pieces. Every
 * lookup goes through UtilsCH_GetCivArrayIndex, so each m_CivData_* table must list civilisations
 * in the same order as m_CivData_Name. The two trigger writers each create an active,
 * immediately-run trigger named from m_CurrentCHTriggerIndex and then add effects to it, so
 * CreateTrigger must come before the effects.
 */
using System;
using System.Collections.Generic;

public partial class RMScript
{
    /// <summary>
    /// Starts at 1 so that the cast of age1 matches a TechLevelSet.m_Level of 1;
    /// UtilsCH_UpgradeTech subtracts it to count the ages above the first.
    /// </summary>
    public enum TechLevel
    {
        age1 = 1,
        age2,
        age3,
        age4
    }

    public class TechLevelSet
    {
        /// <summary>
        /// Not range-checked here; UtilsCH_UpgradeTech uses it as a loop bound, so a level at or
        /// below 1 adds no age techs.
        /// </summary>
        public int m_Level;

        public TechLevelSet(int nLevel)
        {
            m_Level = nLevel;
        }
    }

    // One row per civilisation, in the order of the m_TechData_* arrays.
    private string[] m_CivData_Name = new string[] { "Greek", "Egyptian", "Celt", "Persian", "Babylonian", "Norse", "Roman", "Indian" };
    /// <summary>
    /// Joined to "_Bldg_Fortress" or "_Bldg_LookoutTower", so "Eg" gives "Eg_Bldg_Fortress".
    /// </summary>
    private string[] m_CivData_Prefix = new string[] { "Gr", "Eg", "Ce", "Pe", "Ba", "No", "Ro", "In" };
    /// <summary>
    /// Columns are the infantry, archery and cavalry factories. A row may repeat a building: the
    /// Egyptian archery column is Eg_Bldg_Barracks and both Roman ranged and cavalry columns are
    /// Ro_Bldg_AuxiliaCamp.
    /// </summary>
    private string[,] m_CivData_Factory = new string[,] { { "Gr_Bldg_Barracks", "Gr_Bldg_ArcheryRange", "Gr_Bldg_Stables" }, { "Eg_Bldg_Barracks", "Eg_Bldg_Barracks", "Eg_Bldg_Stables" }, { "Ce_Bldg_Barracks", "Ce_Bldg_ArcheryRange", "Ce_Bldg_Stables" }, { "Pe_Bldg_Barracks", "Pe_Bldg_ArcheryRange", "Pe_Bldg_Stables" }, { "Ba_Bldg_Barracks", "Ba_Bldg_ArcheryRange", "Ba_Bldg_Stables" }, { "No_Bldg_Barracks", "No_Bldg_ArcheryRange", "No_Bldg_Stables" }, { "Ro_Bldg_Barracks", "Ro_Bldg_AuxiliaCamp", "Ro_Bldg_AuxiliaCamp" }, { "In_Bldg_Barracks", "In_Bldg_ArcheryRange", "In_Bldg_Stables" } };
    /// <summary>
    /// Column 0 is the wall connector and column 1 is the gate, as read by UtilsCH_SetWallsEnabled.
    /// </summary>
    private string[,] m_CivData_Walls = new string[,] { { "WallConnector", "CWallGate" }, { "Eg_WallConnector", "Eg_WallGate" }, { "Ce_WallConnector", "Ce_WallGate" }, { "Pe_WallConnector", "Pe_WallGate" }, { "Ba_WallConnector", "Ba_WallGate" }, { "No_WallConnector", "No_WallGate" }, { "Ro_WallConnector", "Ro_WallGate" }, { "In_WallConnector", "In_WallGate" } };
    // Unit lists run from the lowest type tier to the highest.
    private string[][] m_CivData_INF01 = new string[][] { new string[] { "Gr_Inf_Hoplite", "Gr_Inf_Spearman", "Gr_Inf_Hypaspist" }, new string[] { "Eg_Inf_Spearman", "Eg_Inf_Axeman" }, new string[] { "Ce_Inf_Spearman", "Ce_Inf_LongSwordsman", "Ce_Inf_WoadRaider", "Ce_Inf_Champion" }, new string[] { "Pe_Inf_Spearman", "Pe_Inf_Sparabara" }, new string[] { "Ba_Inf_Spearman", "Ba_Inf_ShieldBearer", "Ba_Inf_RoyalGuard" }, new string[] { "No_Inf_Spearman", "No_Inf_Axeman", "No_Inf_Berserker", "No_Inf_Ulfhednar" }, new string[] { "Ro_Inf_Spearman", "Ro_Inf_Legionary" }, new string[] { "In_Inf_Spearman", "In_Inf_GadaWarrior" } };
    /// <summary>
    /// Lists have different lengths, from one Celt or Babylonian horseman to three Greek or Norse
    /// units, so tier lookups clamp through UtilsCH_GetUnitOfTier.
    /// </summary>
    private string[][] m_CivData_CAV01 = new string[][] { new string[] { "Gr_Cav_Hippikon", "Gr_Cav_Podromos", "Gr_Cav_Sarissophoroi" }, new string[] { "Eg_Cav_CamelRider", "Eg_Cav_WarElephant" }, new string[] { "Ce_Cav_Horseman" }, new string[] { "Pe_Cav_Asabara", "Pe_Cav_Cataphract" }, new string[] { "Ba_Cav_Lancer" }, new string[] { "No_Cav_Raider", "No_Cav_Horseman", "No_Cav_WarDog" }, new string[] { "Ro_Cav_Horseman", "Ro_Cav_Eques" }, new string[] { "In_Cav_Turanga", "In_Cav_Juggernaut" } };
    private string[][] m_CivData_SIE01 = new string[][] { new string[] { "Gr_Sie_BatteringRam", "Gr_Sie_Ballista", "Gr_Sie_Palintonon" }, new string[] { "Eg_Sie_SiegeTower", "Eg_Sie_Catapult", "Eg_Sie_Trebuchet" }, new string[] { "Ce_Sie_Ram", "Ce_Sie_Palintonon" }, new string[] { "Pe_Sie_BatteringRam", "Pe_Sie_WarWagon", "Pe_Sie_Palintonon" }, new string[] { "Ba_Sie_SiegeTower", "Ba_Sie_Palintonon" }, new string[] { "No_Sie_Ram", "No_Sie_Palintonon" }, new string[] { "Ro_Sie_BatteringRam", "Ro_Sie_Scorpio", "Ro_Sie_Onager" }, new string[] { "In_Sie_Ram", "In_Sie_Palintonon" } };

    /// <summary>
    /// The row of the player's civilisation in the m_TechData_* and m_CivData_* arrays.
    /// </summary>
    private int UtilsCH_GetCivArrayIndex(int playerID)
    {
        // Gives -1 for a civilisation missing from m_CivData_Name, and every array access that
        // uses that index then throws IndexOutOfRangeException.
        return Array.IndexOf(m_CivData_Name, GetPlayerCiv(playerID));
    }

    private string UtilsCH_GetCivFactory_INF01(int playerID)
    {
        // Column 0 of the factory row; the next two getters read columns 1 and 2.
        return m_CivData_Factory[UtilsCH_GetCivArrayIndex(playerID), 0];
    }

    private string UtilsCH_GetCivFactory_ARC01(int playerID)
    {
        return m_CivData_Factory[UtilsCH_GetCivArrayIndex(playerID), 1];
    }

    private string UtilsCH_GetCivFactory_CAV01(int playerID)
    {
        return m_CivData_Factory[UtilsCH_GetCivArrayIndex(playerID), 2];
    }

    private string UtilsCH_GetFortress(int playerID)
    {
        return m_CivData_Prefix[UtilsCH_GetCivArrayIndex(playerID)] + "_Bldg_Fortress";
    }

    private string UtilsCH_GetWatchtower(int playerID)
    {
        return m_CivData_Prefix[UtilsCH_GetCivArrayIndex(playerID)] + "_Bldg_LookoutTower";
    }

    /// <summary>
    /// The civilisation's counterpart of the scenario's Gr_Cav_Hippikon: its tier-1 cavalry unit.
    /// </summary>
    private string UtilsCH_GetCustomSurvivalUnit(int playerID)
    {
        // Column 0 of the cavalry list, for example Eg_Cav_CamelRider for Egyptian.
        return m_CivData_CAV01[UtilsCH_GetCivArrayIndex(playerID)][0];
    }

    private string UtilsCH_GetCivUnitBuiltBy_INF01(int playerID, int playerArrayIndexInCH, int minTypeTierVarOneBased)
    {
        // Uses the row index the caller passes in rather than looking it up from playerID, so the
        // caller must get it from UtilsCH_GetCivArrayIndex for the same player.
        return UtilsCH_GetUnitOfTier(m_CivData_INF01[playerArrayIndexInCH], minTypeTierVarOneBased);
    }

    private string UtilsCH_GetCivUnitBuiltBy_CAV01(int playerID, int playerArrayIndexInCH, int minTypeTierVarOneBased)
    {
        return UtilsCH_GetUnitOfTier(m_CivData_CAV01[playerArrayIndexInCH], minTypeTierVarOneBased);
    }

    private string UtilsCH_GetCivUnitBuiltBy_SIE01(int playerID, int playerArrayIndexInCH, int minTypeTierVarOneBased)
    {
        return UtilsCH_GetUnitOfTier(m_CivData_SIE01[playerArrayIndexInCH], minTypeTierVarOneBased);
    }

    /// <summary>
    /// The unit at the one-based tier asked, or the highest where the list has fewer tiers.
    /// </summary>
    private string UtilsCH_GetUnitOfTier(string[] units, int nTierOneBased)
    {
        // Clamps the tier to the list length. Celt infantry at tier 2 gives Ce_Inf_LongSwordsman.
        // Egyptian cavalry at tier 3 gives min(3, 2) - 1 = index 1, Eg_Cav_WarElephant. A tier of
        // 0 or less gives a negative index and throws.
        return units[Math.Min(nTierOneBased, units.Length) - 1];
    }

    /// <summary>
    /// Every prototype that the civilisation data hold for the player's civilisation: its factory
    /// buildings, fortress, lookout tower and the units its factories build.
    /// </summary>
    private List<string> UtilsCH_GetEverything(int playerID)
    {
        int civIndex = UtilsCH_GetCivArrayIndex(playerID);
        List<string> everything = new List<string>();
        // Skips repeated factory names, so Egyptian adds Eg_Bldg_Barracks once and then
        // Eg_Bldg_Stables.
        for (int i = 0; i < m_CivData_Factory.GetLength(1); i++)
        {
            if (!everything.Contains(m_CivData_Factory[civIndex, i]))
            {
                everything.Add(m_CivData_Factory[civIndex, i]);
            }
        }
        everything.Add(UtilsCH_GetFortress(playerID));
        everything.Add(UtilsCH_GetWatchtower(playerID));
        // Unit lists are appended without the Contains check that the factories use.
        everything.AddRange(m_CivData_INF01[civIndex]);
        everything.AddRange(m_CivData_CAV01[civIndex]);
        everything.AddRange(m_CivData_SIE01[civIndex]);
        return everything;
    }

    /// <summary>
    /// One immediate trigger that makes active the civilisation's start tech and its age techs up
    /// to the level asked.
    /// </summary>
    private void UtilsCH_UpgradeTech(int playerID, TechLevelSet techLevelSet)
    {
        int civIndex = UtilsCH_GetCivArrayIndex(playerID);
        // The increment keeps each trigger name unique across calls to either trigger writer.
        CreateTrigger("UtilsCH_" + m_CurrentCHTriggerIndex, true, true);
        m_CurrentCHTriggerIndex++;

        // The start tech is set even when the level is age1 and the loop below runs zero times.
        TriggerEffect_SetTechStatus(playerID, m_TechData_Start[civIndex], m_TechStatusActive);
        // The age columns start at the second age, so the first age needs no tech.
        for (int age = 0; age < techLevelSet.m_Level - (int)TechLevel.age1; age++)
        {
            // For m_Level 4 the loop runs for age 0, 1 and 2, which activates the first three age
            // columns.
            TriggerEffect_SetTechStatus(playerID, m_TechData_Age[civIndex, age], m_TechStatusActive);
            // -1 marks an age column with no dummy tech, and no effect is written for it.
            if (m_TechData_DummyAge[civIndex, age] != -1)
            {
                TriggerEffect_SetTechStatus(playerID, m_TechData_DummyAge[civIndex, age], m_TechStatusActive);
            }
        }
    }

    private void UtilsCH_SetWallsEnabled(int playerID, int playerArrayIndexInCH, bool bEnabled)
    {
        // Enabling writes nothing: no trigger is created and the trigger counter does not move.
        if (!bEnabled)
        {
            CreateTrigger("UtilsCH_" + m_CurrentCHTriggerIndex, true, true);
            m_CurrentCHTriggerIndex++;
            // Both effects go to the trigger just created, which bans the connector and gate for
            // this player.
            TriggerEffect_ForbidAndDisableUnit(playerID, m_CivData_Walls[playerArrayIndexInCH, 0]);
            TriggerEffect_ForbidAndDisableUnit(playerID, m_CivData_Walls[playerArrayIndexInCH, 1]);
        }
    }
}
