using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The engine's stand-in reaches the running map through a static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MapTests
{
    /// <summary>
    /// Runs the host example with these arguments and returns what it printed, line by line.
    /// </summary>
    private static List<string> Run(params string[] args)
    {
        // The original writer is restored in finally, so a throwing Main does not leave later
        // tests writing into this StringWriter.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Program.Main(args);
        }
        finally
        {
            Console.SetOut(console);
        }
        // RemoveEmptyEntries drops the empty piece after the final newline.
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    /// <summary>
    /// Each trigger by name: its header line, then the conditions and effects under it.
    /// </summary>
    private static Dictionary<string, List<string>> Triggers(List<string> log)
    {
        Dictionary<string, List<string>> triggers = new Dictionary<string, List<string>>();
        List<string> current = null;
        foreach (string line in log)
        {
            // A header splits as "Trigger", id, name, active, runImmediately, loop, priority.
            // Field 2 is therefore the name, which must contain no space. A later trigger with the
            // same name replaces the earlier one.
            if (line.StartsWith("Trigger "))
            {
                current = new List<string> { line };
                triggers[line.Split(' ')[2]] = current;
            }
            else if (line.StartsWith("  "))
            {
                // Indented lines belong to the last header seen. An indented line before any
                // header meets a null current and throws NullReferenceException.
                current.Add(line.Trim());
            }
        }
        return triggers;
    }

    private static string TriggerID(List<string> trigger)
    {
        // Field 1 of the header is the number that CreateTrigger returned, which FireEvent and
        // ArmyMove lines quote.
        return trigger[0].Split(' ')[1];
    }

    [Fact]
    public void RunWithoutScenarioFileFailsBeforeLoading()
    {
        List<string> log = Run();

        // With no arguments scenarioFile is never set. The last status line carries progress 1,
        // and no scenario load or trigger appears before it.
        Assert.Equal("Status Failed to load. Invalid scenarioFile. 1", log.Last());
        Assert.DoesNotContain(log, line => line.StartsWith("Scenario") || line.StartsWith("Trigger"));
    }

    [Fact]
    public void EgyptianCounterpartsReplaceGreekProtosBeforeScenarioLoads()
    {
        List<string> log = Run("Shared/Shared_Survival", "Egyptian", "27");

        // If the Scenario line is missing, IndexOf gives -1 and Take(-1) yields nothing, so the
        // assertion fails on an empty sequence.
        int scenario = log.IndexOf("Scenario Shared/Shared_Survival");
        // Gr_Bldg_ArcheryRange becomes Eg_Bldg_Barracks because the Egyptian factory row repeats
        // its barracks in the archery column. Gr_Cav_Hippikon becomes the Egyptian tier-1 cavalry.
        Assert.Equal(new[]
        {
            "Replace Gr_Bldg_Barracks Eg_Bldg_Barracks",
            "Replace Gr_Bldg_ArcheryRange Eg_Bldg_Barracks",
            "Replace Gr_Bldg_Stables Eg_Bldg_Stables",
            "Replace Gr_Bldg_Fortress Eg_Bldg_Fortress",
            "Replace Gr_Bldg_LookoutTower Eg_Bldg_LookoutTower",
            "Replace Gr_Cav_Hippikon Eg_Cav_CamelRider"
        }, log.Take(scenario).Where(line => line.StartsWith("Replace")));
        Assert.Equal("Status Done. 1", log.Last(line => line.StartsWith("Status")));
    }

    [Fact]
    public void PlayerSetUpReachesAgeFourAndBansBuildingsSiegeAndDogs()
    {
        Dictionary<string, List<string>> egyptian = Triggers(Run("Shared/Shared_Survival", "Egyptian", "20"));

        // Skip(1) drops the trigger header, leaving the effects in the order they were written:
        // the start tech first, then an age tech and its dummy tech for each age.
        Assert.Equal(new[] { 113, 110, 442, 111, 443, 112, 444 }.Select(tech => "SetTechStatus 1 " + tech + " 2"), egyptian["UtilsCH_1001"].Skip(1));
        Assert.Equal(new[] { "ForbidAndDisableUnit 1 Eg_WallConnector", "ForbidAndDisableUnit 1 Eg_WallGate" }, egyptian["UtilsCH_1002"].Skip(1));
        Assert.Equal("ModifyProtounit 1 Eg_Bldg_Fortress PopCapAddition 200 Assign", egyptian["P1_SetMaxPop"][1]);
        // The deduplicated Egyptian factories, fortress, tower and siege list, with no infantry or
        // cavalry units.
        Assert.Equal(new[] { "Eg_Bldg_Barracks", "Eg_Bldg_Stables", "Eg_Bldg_Fortress", "Eg_Bldg_LookoutTower", "Eg_Sie_SiegeTower", "Eg_Sie_Catapult", "Eg_Sie_Trebuchet" }.Select(proto => "ForbidAndDisableUnit 1 " + proto), egyptian["P1_DisableBuildings_Siege_Dogs"].Skip(1));

        List<string> norseBans = Triggers(Run("Shared/Shared_Survival", "Norse", "20"))["P1_DisableBuildings_Siege_Dogs"];
        // Norse is checked separately because only its cavalry list holds a war dog; its other
        // cavalry units stay allowed.
        Assert.Contains("ForbidAndDisableUnit 1 No_Cav_WarDog", norseBans);
        Assert.DoesNotContain("ForbidAndDisableUnit 1 No_Cav_Raider", norseBans);
    }

    [Fact]
    public void PlayerLevelSetsTierAndNuggetStrengthWithinLevelRange()
    {
        // Level 27 gives tier 1. The expected text assumes floats are formatted with a '.' decimal
        // separator, which depends on the current culture.
        Assert.Equal(new[] { "QuestVarSet GT_PlayerTier 1", "ModifyProtounit 0 Nugget Hitpoints 180 Assign", "ModifyProtounit 0 Nugget MeleeDps 0.18 Assign", "ModifyProtounit 0 Nugget RangedDps 0.15 Assign" }, Triggers(Run("Shared/Shared_Survival", "Greek", "27"))["UtilsGT_1001"].Skip(1));
        // Level 3 is clamped up to the starting level, which gives tier 0; level 55 below is
        // clamped down to the maximum, which gives tier 4. Index 2 is the Hitpoints line, after
        // the header and the QuestVarSet line.
        Assert.Equal("ModifyProtounit 0 Nugget Hitpoints 150 Assign", Triggers(Run("Shared/Shared_Survival", "Greek", "3"))["UtilsGT_1001"][2]);
        Assert.Equal("ModifyProtounit 0 Nugget Hitpoints 700 Assign", Triggers(Run("Shared/Shared_Survival", "Greek", "55"))["UtilsGT_1001"][2]);
    }

    [Fact]
    public void MapVisualsPaintForestThenBasePatchesAvoidingForest()
    {
        List<string> areas = Run("Shared/Shared_Survival", "Greek", "20").Where(line => line.StartsWith("Area ")).ToList();

        Assert.Equal(62, areas.Count);
        Assert.StartsWith("Area BaseMap Greek Coast Forest ", areas[0]);
        // The constraint list is the last field of an Area line, so AvoidForest must be each
        // patch's only or final constraint.
        Assert.All(areas.Skip(1), area => Assert.Matches("^Area OT_P[12]_\\d_\\d_Main Greek Coast Base .* AvoidForest$", area));
    }

    [Fact]
    public void RaiderWavesHuntTheCentreUntilTheAttackEnds()
    {
        List<string> log = Run("Shared/Shared_Survival", "Greek", "20");
        Dictionary<string, List<string>> triggers = Triggers(log);
        // Trigger locations in metres, written as "x,z"; 150,150 is the centre of the 300-metre
        // map.
        string[] spawnZones = { "257,261", "289,113", "180,24", "12,179", "216,18", "136,289" };
        // The expected sequences below rely on the dictionary keys coming back in the order the
        // triggers were logged.
        List<string> starts = triggers.Keys.Where(name => name.StartsWith("UtilsWA_WAVE_") && name.EndsWith("_TRIGGER_START")).ToList();

        List<string> waveUnits = new List<string>();
        List<string> waveStarts = new List<string>();
        foreach (string start in starts)
        {
            string wave = start.Replace("_TRIGGER_START", "");
            List<string> spawn = triggers[wave + "_TRIGGER_SPAWN"];
            List<string> loop = triggers[wave + "_TRIGGER_LOOP"];
            waveStarts.Add(triggers[start][1]);
            Assert.Equal("FireEvent " + TriggerID(spawn), triggers[start][2]);

            // Fields are: keyword, player, army, unit, region, quantity and hypertransport flag.
            string[] deploy = spawn.Single(line => line.StartsWith("ArmyDeploy ")).Split(' ');
            Assert.Equal("2", deploy[1]);
            Assert.Contains(deploy[4], spawnZones);
            waveUnits.Add(deploy[3] + " x" + deploy[5]);
            // The spawn trigger's move fires the loop trigger. The loop trigger's own move uses
            // the default -1, so it fires nothing.
            Assert.Contains("ArmyMove 2 " + deploy[2] + " 150,150 true " + TriggerID(loop), spawn);
            Assert.Contains("ArmyMove 2 " + deploy[2] + " 150,150 true -1", loop);
            Assert.Contains("QuestVarCheck ATTACK_COMPLETE == 0", spawn);
            Assert.Contains("QuestVarCheck ATTACK_COMPLETE == 0", loop);
        }

        Assert.Equal(new[] { 10, 30, 50, 60, 60, 80, 120 }.Select(time => "Timer " + time), waveStarts);
        Assert.Equal(new[] { "Gr_Inf_Hoplite x2", "Gr_Inf_Hoplite x3", "Gr_Sie_Palintonon x1", "Gr_Inf_Hoplite x4", "Gr_Cav_Podromos x2", "Gr_Inf_Hoplite x10", "Gr_Cav_Podromos x6" }, waveUnits);
        // Exactly one trigger holds just the 210-second timer and the quest variable set that
        // stops every wave.
        Assert.Single(triggers.Values, trigger => trigger.Skip(1).SequenceEqual(new[] { "Timer 210", "QuestVarSet ATTACK_COMPLETE 1" }));
    }

    [Fact]
    public void CampsResendTheirArmyAndKeepMaintainCount()
    {
        Area spawnArea = new Area("CampArea");
        spawnArea.SetLocation(0.25f, 0.75f);
        Dictionary<string, object> arguments = new Dictionary<string, object>
        {
            { "strFactoryUnit", "Eg_Bldg_Barracks" }, { "strDeployUnit", "Eg_Inf_Spearman" }, { "strTargetLoc", "150,150" },
            { "cSpawnerClass", new Class("camps") }, { "spawnArea", spawnArea }, { "locX", 0.25f }, { "locZ", 0.75f },
            { "strCampGrouping", "CampTents" }, { "MaintainCount", 3 }
        };

        foreach (string camp in new[] { "Core_MakeCampInArea", "Core_MakeCampAtLoc" })
        {
            // A new map for each camp restarts the log, the counters and RandomMap.Current, which
            // is why both prefixes end in 1001 and the army id is 0.
            RMScript map = new RMScript();
            MethodInfo method = typeof(RMScript).GetMethod(camp, BindingFlags.NonPublic | BindingFlags.Instance);
            // Arguments are matched by parameter name. Type.Missing lets optional parameters take
            // their defaults, while a required parameter with no entry makes Invoke throw.
            method.Invoke(map, method.GetParameters().Select(parameter => arguments.TryGetValue(parameter.Name, out object value) ? value : Type.Missing).ToArray());
            Dictionary<string, List<string>> triggers = Triggers(map.Log);
            string prefix = camp == "Core_MakeCampInArea" ? "UtilsCA_CAMPA_1001" : "UtilsCA_CAMPL_1001";

            // Location 0.25, 0.75 becomes 75, 225 metres on the 300-metre map.
            Assert.Contains(map.Log, line => line.StartsWith("Place " + prefix + "_FACTORY Eg_Bldg_Barracks 1 75 225"));
            Assert.Contains(map.Log, line => line.StartsWith("Grouping 1 " + prefix) && line.EndsWith("CampTents 75 225 player Grouping False"));
            Assert.Contains("ArmyDeploy 1 0 Eg_Inf_Spearman 75,225 1 true", triggers[prefix + "_TRIGGER_SPAWN"]);
            // MaintainCount 3 becomes a "< 3" unit-count condition, so spawning stops while three
            // or more deployed units are alive.
            Assert.Contains("PlayerUnitCount 1 Eg_Inf_Spearman < 3", triggers[prefix + "_TRIGGER_SPAWN"]);
            Assert.Equal("ArmyMove 1 0 150,150 true " + TriggerID(triggers[prefix + "_TRIGGER_LOOP"]), triggers[prefix + "_TRIGGER_MOVE"][1]);
        }
    }
}
