/*
 * Builds a survival map for player 1 and wires its spawning triggers. Main reads the
 * "scenarioFile" variable and stops with a status message if it is empty. Otherwise it registers
 * civilization object swaps, loads terrain and the scenario, places external objects, paints the
 * ground and runs PostInitSetup. PostInitSetup raises player 1 to the fourth age, lifts the
 * fortress pop cap, forbids buildings, siege and dogs, and schedules raider waves. The two camp
 * helpers place a factory, deploy one unit at a time on a timer and can march the units to a
 * target; m_CurrentCampIndex keeps each camp's trigger and army names distinct.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    private Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Eight start values; each age table below has eight rows of three values, matching this
    /// count.
    /// </summary>
    private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364};
    private int[,] m_TechData_Age = new int[,] { { 0, 1, 2 }, { 110, 111, 112 }, { 773, 774, 775 }, { 830, 831, 832 }, { 1917, 1918, 1919 }, { 1483, 1418, 1419 }, { 1573, 1574, 1575 }, { 2365, 2366, 2367 } };
    private int[,] m_TechData_ChampionAge = new int[,] { { 0, 1498, 1179 }, { 110, 111, 112 }, { 1777, 1499, 1181 }, { 1757, 1500, 1180 }, { 1917, 1992, 1993 }, { 1483, 1501, 1505 }, { 1744, 1646, 1648 }, { 2365, 2467, 2468 } };
    public Dictionary<RMScript.TerrainPickerRegionType, RMScript.AnimalCollective> animalList = new Dictionary<RMScript.TerrainPickerRegionType, RMScript.AnimalCollective>();
    private int[,] m_TechData_DummyAge = new int[,] { { -1, -1, -1 }, { 442, 443, 444 }, { -1, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 }, { 1484, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 } };
    private int _gtCurrentTrackingIndex = 1001;
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    /// <summary>
    /// The three tier arrays hold five entries each, one per index 0 to 4.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[] { 150f, 180f, 225f, 450f, 700f };
    private readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    /// <summary>
    /// Goes into every camp trigger and army name and is raised once per finished camp, so no two
    /// camps share a name.
    /// </summary>
    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;
    /// <summary>
    /// Both camp spawn triggers compare player population against this cap.
    /// </summary>
    private int m_MaxPopAllowed = 180;
    private string m_DefaultTerrain = "Greek Coast";
    private string m_ScenarioFile = "Shared/Shared_Survival";

    /// <summary>
    /// Returns -1 when spawnArea is null or no factory unit is given; this happens before any army
    /// is created or the camp index moves. Otherwise it returns the spawn trigger's ID.
    /// </summary>
    private int Core_MakeCampInArea(int playerID = 1, string strFactoryUnit = "", string strDeployUnit = "", float nStartDelay = -1, float nSpawnInterval = 90, string strTargetLoc = "", bool bForceArmy = true, Class cSpawnerClass = null, Area spawnArea = null, float nEdgeDist = 3, float nClassDist = 3, string strCampGrouping = "", float offsetX = 0f, float offsetZ = 0f, bool bRotate = false, string strReqQuestVar = "", int MaintainCount = 0, int nPredefinedArmyID = -1)
    {
        if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
        {
            return -1;
        }

        float x = 0;
        float z = 0;

        string triggerPrefix = "UtilsCA_CAMPA_";

        string strREGION = null;

        int triggerIDMove = -1;
        int triggerIDLoop = -1;
        int triggerIDSpawner = -1;

        int armyIDWatcher = -1;

        // Passing an existing army ID lets several camps feed one deployment army; the default -1
        // creates a fresh one named after this camp.
        int armyIDDeployment = nPredefinedArmyID;
        if (armyIDDeployment == -1)
        {
            armyIDDeployment = CreateArmy(playerID, triggerPrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        //building that spawns soldiers
        ObjectDef Spawner = new ObjectDef(triggerPrefix + m_CurrentCampIndex + "_FACTORY");
        Spawner.AddItem(strFactoryUnit, 1, 0.0f);
        Spawner.AddToClass(cSpawnerClass);

        // A distance of 0 or less skips that constraint. With the defaults of 3, the factory keeps
        // 3 from the area edge and 3 from other members of cSpawnerClass.
        if (nEdgeDist > 0)
        {
            Constraint myNewEdgeReq = new EdgeDistanceConstraint(triggerPrefix + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            Spawner.AddConstraint(myNewEdgeReq);
        }
        if (nClassDist > 0)
        {
            ClassDistanceConstraint myNewClassReq = new ClassDistanceConstraint(triggerPrefix + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist);
            Spawner.AddConstraint(myNewClassReq);
        }

        //actually place it in the map
        Spawner.PlaceInArea(playerID, spawnArea, 1);

        //get position
        GetUnitPosition(Spawner.GetUnitPlacedOfPlayer(playerID), out x, out z);
        // The region comes from where the factory actually landed, not from the area centre, and
        // serves as both the deploy point and the watcher's check point.
        strREGION = GetTriggerLocationString(x, z);

        // This army holds only the factory, so the spawn trigger can test how far the factory sits
        // from its own placed spot.
        armyIDWatcher = CreateArmy(playerID, triggerPrefix + m_CurrentCampIndex + "_ARMY_SPAWN");
        AddUnitsToArmy(playerID, armyIDWatcher, Spawner.mID);


        if (!string.IsNullOrEmpty(strCampGrouping))
        {
            // The grouping is centred on the factory shifted by the offsets; a factory at (100,
            // 80) with offsetX 5 gives a camp at (105, 80).
            UtilsAH_AddGrouping(playerID: playerID, strCampType: strCampGrouping, camp_X: x + offsetX, camp_Z: z + offsetZ, strNamePrefix: triggerPrefix, iCampCounter: m_CurrentCampIndex, bRotate: bRotate);
        }

        if (!String.IsNullOrEmpty(strTargetLoc))
        {
            // With bForceArmy false, no loop trigger exists and triggerIDLoop stays -1 when it is
            // passed to the move effect below.
            if (bForceArmy)
            {
                // This loop trigger uses a fixed 19 second timer, where Core_MakeCampAtLoc takes nLoopDelay.
                triggerIDLoop = CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);

                TriggerCondition_Timer(19);
                TriggerEffect_ArmyMove(playerID: playerID, armyID: armyIDDeployment, strREGION_ENDPOINT: strTargetLoc, strAttackMove: "true");
            }

            // Each group of TriggerCondition_ and TriggerEffect_ calls sits right after the
            // CreateTrigger it is written for, so keep that order when editing.
            triggerIDMove = CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID: playerID, armyID: armyIDDeployment, strREGION_ENDPOINT: strTargetLoc, strAttackMove: "true", firingTriggerID: triggerIDLoop);
        }

        triggerIDSpawner = CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Unless changed, one unit is deployed at most every 90 seconds. All conditions below must
        // also hold.
        TriggerCondition_Timer(nSpawnInterval);

        if (armyIDWatcher > -1)
        {
            // Deploying depends on the factory's army staying within 10 of the factory's placed
            // point.
            TriggerCondition_ArmyDistanceToPoint(playerID: playerID, armyID: armyIDWatcher, strREGION_ENDPOINT: strREGION, strCOMPARE: "<", nDISTANCE: 10);
        }

        if (MaintainCount > 0)
        {
            // Only units of strDeployUnit are counted, so other units of the player do not block
            // this camp.
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        // Spawning stops once player population reaches m_MaxPopAllowed.
        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        // Setting the quest variable ATTACK_COMPLETE to a nonzero value halts every camp spawn
        // trigger built here.
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        TriggerEffect_ArmyDeploy(playerID: playerID, armyID: armyIDDeployment, strOBJECTID: strDeployUnit, strREGION: strREGION, nQUANTITY: 1, strUseHyperTransport: "true");
        // The move trigger exists only when a target was given, so camps without a target just
        // deploy and hold.
        if (triggerIDMove > -1)
        {
            TriggerEffect_FireEvent(triggerIDMove);
        }

        // A positive delay turns the spawn trigger off and adds a one-shot starter. For example,
        // nStartDelay 60 and nSpawnInterval 90 leave the camp idle for 60 seconds, then fire the
        // spawner, which then keeps its 90 second timer.
        if (nStartDelay > 0)
        {
            SetTriggerActive(false);

            CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(triggerIDSpawner);
        }

        // Raised only after every name for this camp is built; moving it earlier would split one
        // camp's names across two indices.
        m_CurrentCampIndex++;
        return triggerIDSpawner;
    }

    /// <summary>
    /// Unlike the area version, it has no early -1 return. The factory is optional, it is placed
    /// near a fractional map location within minFactoryDistance to maxFactoryDistance, and the loop
    /// timer comes from nLoopDelay.
    /// </summary>
    private int Core_MakeCampAtLoc(int playerID = 1, string strFactoryUnit = "", string strDeployUnit = "", float nStartDelay = -1, float nSpawnInterval = 90, string strTargetLoc = "", bool bForceArmy = true, Class cSpawnerClass = null, float locX = 0.5f, float locZ = 0.5f, string strCampGrouping = "", float offsetX = 0f, float offsetZ = 0f, bool bRotate = false, string strReqQuestVar = "", int MaintainCount = 0, List<Constraint> factoryConstraints = null, float minFactoryDistance = 0, float maxFactoryDistance = 4, float nLoopDelay = 10.0f, int nPredefinedArmyID = -1)
    {
        float x = 0;
        float z = 0;

        string triggerPrefix = "UtilsCA_CAMPL_";

        string strREGION = null;

        int triggerIDMove = -1;
        int triggerIDLoop = -1;
        int triggerIDSpawner = -1;

        int armyIDWatcher = -1;

        int armyIDDeployment = nPredefinedArmyID;
        if (armyIDDeployment == -1)
        {
            armyIDDeployment = CreateArmy(playerID, triggerPrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        if (!String.IsNullOrEmpty(strFactoryUnit))
        {
            //building that spawns soldiers
            ObjectDef Spawner = new ObjectDef(triggerPrefix + m_CurrentCampIndex + "_FACTORY");
            Spawner.AddItem(strFactoryUnit, 1, 0.0f);
            Spawner.SetMinDistance(minFactoryDistance);
            Spawner.SetMaxDistance(maxFactoryDistance);
            Spawner.AddToClass(cSpawnerClass);

            // Caller constraints are added in list order; a null list adds none.
            if (factoryConstraints != null)
            {
                foreach (Constraint current in factoryConstraints)
                {
                    Spawner.AddConstraint(current);
                }
            }

            //actually place it in the map
            Spawner.PlaceAtLoc(playerID, locX, locZ, 1);

            //get position
            GetUnitPosition(Spawner.GetUnitPlacedOfPlayer(playerID), out x, out z);
            strREGION = GetTriggerLocationString(x, z);

            armyIDWatcher = CreateArmy(playerID, triggerPrefix + m_CurrentCampIndex + "_ARMY_SPAWN");
            AddUnitsToArmy(playerID, armyIDWatcher, Spawner.mID);
        }
        else
        {
            x = XFractionToMeters(locX);
            z = ZFractionToMeters(locZ);
            strREGION = GetTriggerLocationString(x, z);
        }

        if (!String.IsNullOrEmpty(strCampGrouping))
        {
            UtilsAH_AddGrouping(playerID: playerID, strCampType: strCampGrouping, camp_X: x + offsetX, camp_Z: z + offsetZ, strNamePrefix: triggerPrefix, iCampCounter: m_CurrentCampIndex, bRotate: bRotate);
        }

        if (!String.IsNullOrEmpty(strTargetLoc))
        {
            if (bForceArmy)
            {
                triggerIDLoop = CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);

                TriggerCondition_Timer(nLoopDelay);
                TriggerEffect_ArmyMove(playerID: playerID, armyID: armyIDDeployment, strREGION_ENDPOINT: strTargetLoc, strAttackMove: "true");
            }

            triggerIDMove = CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID: playerID, armyID: armyIDDeployment, strREGION_ENDPOINT: strTargetLoc, strAttackMove: "true", firingTriggerID: triggerIDLoop);
        }

        triggerIDSpawner = CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Short intervals get high priority; 5 seconds qualifies, 6 does not.
        if (nSpawnInterval <= 5)
        {
            SetTriggerPriority(TriggerPriority.High);
        }

        TriggerCondition_Timer(nSpawnInterval);

        if (armyIDWatcher > -1)
        {
            TriggerCondition_ArmyDistanceToPoint(playerID: playerID, armyID: armyIDWatcher, strREGION_ENDPOINT: strREGION, strCOMPARE: "<", nDISTANCE: 10);
        }

        if (MaintainCount > 0)
        {
            // Both camp helpers use a strict "<", so the count stays at MaintainCount.
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        TriggerEffect_ArmyDeploy(playerID: playerID, armyID: armyIDDeployment, strOBJECTID: strDeployUnit, strREGION: strREGION, nQUANTITY: 1, strUseHyperTransport: "true");
        if (triggerIDMove > -1)
        {
            TriggerEffect_FireEvent(triggerIDMove);
        }

        if (nStartDelay > 0)
        {
            SetTriggerActive(false);

            CreateTrigger(triggerPrefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(triggerIDSpawner);
        }

        m_CurrentCampIndex++;
        return triggerIDSpawner;
    }

    /// <summary>
    /// UtilsGT_PreInit runs before even the first status text, and UtilsGT_Init runs only after
    /// external objects are placed.
    /// </summary>
    public override void Main()
    {
        UtilsGT_PreInit();

        SetStatusText("", 0.01f);

        string file = VariableGet("scenarioFile", "");
        // An empty or missing scenarioFile ends Main here, so no terrain, objects, triggers or
        // waves are created.
        if (string.IsNullOrEmpty(file))
        {
            SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
            return;
        }

        // The object replacements from CivChanger are registered before the scenario is loaded.
        PreInitSetup();

        GetTerrain(m_DefaultTerrain);
        InitializeFromScenario(file);

        SetSkipBeautify(false);
        Class questTargetClass = new Class("questTargets");
        ClassDistanceConstraint questTargetClassConstraintExtremelyShortDist = new ClassDistanceConstraint("quest target constraint", questTargetClass, 30.0f);

        // questTargetClass is passed in with a distance of 0.
        PlaceExternalObjects(questTargetClass, 0.0f);

        UtilsGT_Init();

        FinishMapVisuals();
        PostInitSetup();

        SetStatusText("Done.", 1.0f);

    }

    private void PreInitSetup()
    {
        CivChanger();
    }

    /// <summary>
    /// Every call here targets player 1, and the triggers are created in order: max pop, then the
    /// forbid list, then the waves.
    /// </summary>
    private void PostInitSetup()
    {
        // All techs up to age4 are given to player 1 before walls are switched off for that
        // civilization's index.
        TechLevelSet allTechs = new TechLevelSet((int)TechLevel.age4);
        UtilsCH_UpgradeTech(1, allTechs);
        int playerArrayIndexInCH = UtilsCH_GetCivArrayIndex(1);
        UtilsCH_SetWallsEnabled(1, playerArrayIndexInCH, false);

        CreateTrigger("P1_SetMaxPop", true, true, false, (int)TriggerPriority.High);
        // Assigns, rather than adds, 200 to the fortress's pop cap addition.
        TriggerEffect_ModifyProtounit(1, UtilsCH_GetFortress(1), ModifyProtoUnitFields.PopCapAddition, 200, "Assign");

        //Forbids and disables every unit whose name contains "Bldg", "Sie" or "WarDog"
        List<string> everything = UtilsCH_GetEverything(1);

        CreateTrigger("P1_DisableBuildings_Siege_Dogs", true, true, false, (int)TriggerPriority.Normal);
        for (int x = 0; x < everything.Count; x++)
        {
            // Contains is ordinal and case-sensitive, so any name holding "Sie" is caught, while
            // "sie" or "bldg" is not.
            if (everything[x].Contains("Bldg") || everything[x].Contains("Sie") || everything[x].Contains("WarDog"))
            {
                TriggerEffect_ForbidAndDisableUnit(1, everything[x]);
            }
        }

        WaveManager();
    }

    private void WaveManager()
    {
        // Spawn and hunt points are given in meters and turned into trigger location strings;
        // raiders spawn at six points and hunt around one point at (150, 150).
        List<string> raiderSpawnZones = new List<string>();
        raiderSpawnZones.Add(GetTriggerLocationString(257, 261));
        raiderSpawnZones.Add(GetTriggerLocationString(289, 113));
        raiderSpawnZones.Add(GetTriggerLocationString(180, 24));
        raiderSpawnZones.Add(GetTriggerLocationString(12, 179));
        raiderSpawnZones.Add(GetTriggerLocationString(216, 18));
        raiderSpawnZones.Add(GetTriggerLocationString(136, 289));

        List<string> raiderHuntZones = new List<string>();
        raiderHuntZones.Add(GetTriggerLocationString(150, 150));

        int playerArrayIndexInCH = UtilsCH_GetCivArrayIndex(1);
        // Minimum type tiers differ by unit class: 1 for infantry, 3 for siege and 2 for cavalry.
        string INF01ATK = UtilsCH_GetCivUnitBuiltBy_INF01(1, playerArrayIndexInCH: playerArrayIndexInCH, minTypeTierVarOneBased: 1);
        string SIE01ATK = UtilsCH_GetCivUnitBuiltBy_SIE01(1, playerArrayIndexInCH: playerArrayIndexInCH, minTypeTierVarOneBased: 3);
        string CAV01ATK = UtilsCH_GetCivUnitBuiltBy_CAV01(1, playerArrayIndexInCH: playerArrayIndexInCH, minTypeTierVarOneBased: 2);

        // The seven calls differ only in their first value, the unit type and the fourth value;
        // the two calls at 60 share the same first value.
        UtilsWA_SpawnWave(10f, 2, INF01ATK, 2, 20, 15, raiderSpawnZones, raiderHuntZones);
        UtilsWA_SpawnWave(30f, 2, INF01ATK, 3, 20, 15, raiderSpawnZones, raiderHuntZones);
        UtilsWA_SpawnWave(50f, 2, SIE01ATK, 1, 20, 15, raiderSpawnZones, raiderHuntZones);
        UtilsWA_SpawnWave(60f, 2, INF01ATK, 4, 20, 15, raiderSpawnZones, raiderHuntZones);
        UtilsWA_SpawnWave(60f, 2, CAV01ATK, 2, 20, 15, raiderSpawnZones, raiderHuntZones);
        UtilsWA_SpawnWave(80f, 2, INF01ATK, 10, 20, 15, raiderSpawnZones, raiderHuntZones);
        UtilsWA_SpawnWave(120f, 2, CAV01ATK, 6, 20, 15, raiderSpawnZones, raiderHuntZones);


        UtilsAH_SetAttackComplete(210);
    }

    private void CivChanger()
    {
        // Each generic Greek prototype is mapped to player 1's civilization equivalent, and the
        // Hippikon is swapped for the custom survival unit.
        AddObjectReplacement(oldProto: "Gr_Bldg_Barracks", newProto: UtilsCH_GetCivFactory_INF01(1));
        AddObjectReplacement(oldProto: "Gr_Bldg_ArcheryRange", newProto: UtilsCH_GetCivFactory_ARC01(1));
        AddObjectReplacement(oldProto: "Gr_Bldg_Stables", newProto: UtilsCH_GetCivFactory_CAV01(1));
        AddObjectReplacement(oldProto: "Gr_Bldg_Fortress", newProto: UtilsCH_GetFortress(1));
        AddObjectReplacement(oldProto: "Gr_Bldg_LookoutTower", newProto: UtilsCH_GetWatchtower(1));
        AddObjectReplacement(oldProto: "Gr_Cav_Hippikon", newProto: UtilsCH_GetCustomSurvivalUnit(1));
    }

    private void FinishMapVisuals()
    {
        // Patches keep at least 6 from any "Tree" object, so they open ground without covering
        // trees.
        Constraint noForest = new TypeDistanceConstraint("AvoidForest", "Tree", 6.0f);

        // A full-map area at the centre lays forestMix everywhere first, and the patches below are
        // built after it.
        Area myBaseAreaMap = new Area("BaseMap");
        myBaseAreaMap.SetSize(1f, 1f);
        myBaseAreaMap.SetLocation(0.5f, 0.5f);
        myBaseAreaMap.SetMix(forestMix);
        myBaseAreaMap.Build();
        for (int x = 1; x <= 5; x++)
        {
            for (int z = 1; z <= 5; z++)
            {
                // Centres fall at 0.1, 0.3, 0.5, 0.7 and 0.9, so x = 3 gives 0.5. The 25 patches
                // sit in the middle of each fifth of the map.
                float posX = 0.1f + (x - 1) * 0.2f;
                float posZ = 0.1f + (z - 1) * 0.2f;

                Area myArea = new Area("OT_P1_" + x + "_" + z + "_Main");
                myArea.SetSize(0f, 0.08f);
                myArea.SetLocation(posX, posZ);
                myArea.SetCoherence(0.3f);
                myArea.SetSmoothDistance(1);
                myArea.AddConstraint(noForest);
                myArea.SetMix(baseMix);
                myArea.Build();
            }
        }

        // This second grid runs from 0 to 1.0 in steps of 0.2, making 36 patches half a step from
        // the first grid, including the edges and corners.
        for (int x = 0; x <= 5; x++)
        {
            for (int z = 0; z <= 5; z++)
            {
                float posX = x * 0.2f;
                float posZ = z * 0.2f;

                // The P1 and P2 prefixes keep names distinct between the two grids, for example
                // OT_P1_3_3_Main and OT_P2_3_3_Main.
                Area myArea = new Area("OT_P2_" + x + "_" + z + "_Main");
                myArea.SetSize(0f, 0.08f);
                myArea.SetLocation(posX, posZ);
                myArea.SetCoherence(0.3f);
                myArea.SetSmoothDistance(1);
                myArea.AddConstraint(noForest);
                myArea.SetMix(baseMix);
                myArea.Build();
            }
        }
    }
}
