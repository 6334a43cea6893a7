/*
 * Checks that before/after-transfer actions and rename rule settings describe themselves, survive
 * a save and load, clone, and compare by value. Actions compare by their Guid as well as their
 * content. So two separately built actions differ, while a clone or a loaded copy matches its
 * source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SettingsContract;
using TransferProfiles.BeforeAfterTransferActions;
using TransferProfiles.RenameFile;
using Xunit;
using static TransferProfiles.Tests.TestData;
using Action = TransferProfiles.BeforeAfterTransferActions.Action;

namespace TransferProfiles.Tests
{
    public class ActionAndRenameTests
    {
        /// <summary>
        /// Builds run-program settings that vary only in parameter and start-in folder; only the
        /// path's file name appears in the details text.
        /// </summary>
        private static RunProgramSettings Program(string parameter, string startIn)
        {
            return new RunProgramSettings { ProgramFullPath = "/usr/local/bin/notify.sh", Parameter = parameter, StartProgramInPath = startIn };
        }

        /// <summary>
        /// The details text is "Run program: " plus the program's file name, then the parameter and
        /// the start-in folder, each only when not empty and separated by single spaces: "--done"
        /// and "/tmp" give "Run program: notify.sh --done /tmp".
        /// </summary>
        [Theory]
        [InlineData("", "", "Run program: notify.sh")]
        [InlineData("--done", "", "Run program: notify.sh --done")]
        [InlineData("", "/tmp", "Run program: notify.sh /tmp")]
        [InlineData("--done", "/tmp", "Run program: notify.sh --done /tmp")]
        public void RunProgramDetailsAddTheParameterAndStartInFolder(string parameter, string startIn, string expected)
        {
            Assert.Equal(expected, new ActionToPerform(Phase.Before, Program(parameter, startIn)).GetActionDetails());
        }

        [Fact]
        public void OtherActionsAndPhasesHaveTheirTexts()
        {
            Assert.Equal("Turn off computer", new ActionToPerform(Action.TurnOffComputer, Phase.After).GetActionDetails());
            Assert.Equal("Close application", new ActionToPerform(Action.CloseApplication, Phase.After).GetActionDetails());
            Assert.Equal("Before transfer", new ActionToPerform(Action.CloseApplication, Phase.Before).GetActionPhase());
            Assert.Equal("After transfer", new ActionToPerform(Action.CloseApplication, Phase.After).GetActionPhase());
            // Phase.None reports the same text as Phase.After.
            Assert.Equal("After transfer", new ActionToPerform(Action.CloseApplication, Phase.None).GetActionPhase());
            // An action of kind None has no details text and throws instead.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ActionToPerform(Action.None, Phase.After).GetActionDetails());
        }

        [Fact]
        public void ActionSaveAndLoadKeepsItsGuidAndProgram()
        {
            var program = Program("--done", "/tmp");
            program.ProgramWindowStyle = ProcessWindowStyle.Hidden;
            var action = new ActionToPerform(Phase.After, program);

            var loaded = RoundTrip(action);

            Assert.Equal(action.Guid, loaded.Guid);
            Assert.Equal(Action.RunProgram, loaded.Action);
            Assert.Equal(Phase.After, loaded.Phase);
            // Run-program settings, including the hidden window style set above, compare by value
            // after loading.
            Assert.True(program.Equals(loaded.RunProgramSettings));
            // The cast picks the ISettings equality overload rather than object.Equals.
            Assert.True(action.Equals((ISettings)loaded));
            Assert.False(program.Equals(new RunProgramSettings()));
            // A new RunProgramSettings holds this prompt text as its path, not an empty string.
            Assert.Equal("Select a script file (*.ps1, *.vbs) or an executable file (*.exe)", new RunProgramSettings().ProgramFullPath);
        }

        [Fact]
        public void ActionCloneKeepsItsGuidAndEqualsItsSource()
        {
            var action = new ActionToPerform(Phase.Before, Program("", ""));

            var clone = (IActionToPerform)action.Clone();

            Assert.Equal(action.Guid, clone.Guid);
            Assert.Equal(action.Action, clone.Action);
            Assert.Equal(action.Phase, clone.Phase);
            Assert.True(action.Equals(clone));
            // This action has the same phase and program, but a new action gets its own Guid, so
            // it is not equal.
            Assert.False(action.Equals(new ActionToPerform(Phase.Before, Program("", ""))));
        }

        /// <summary>
        /// Each case pairs a rule with a second settings object that differs in one value, or in
        /// type with the same text, so equality must look at every field and at the concrete type.
        /// </summary>
        public static IEnumerable<object[]> RenameRules()
        {
            yield return new object[] { new AddAutoNumberingSettings { AddAutoNumberingMode = AddTextMode.End, AutoNumberingStartsWith = 7 }, new AddAutoNumberingSettings { AddAutoNumberingMode = AddTextMode.End } };
            yield return new object[] { new AddDateTimeSettings { AddDateTimeMode = AddTextMode.End, AddDateTimeFormat = AddDateTimeFormat.DateAndTime }, new AddDateTimeSettings { AddDateTimeMode = AddTextMode.End } };
            yield return new object[] { new AppendTextSettings { AppendText = "_sent" }, new PrependTextSettings { PrependText = "_sent" } };
            yield return new object[] { new ChangeCaseSettings { ChangeCaseMode = ChangeCaseMode.Capitalize, ChangeOnlyText = "abc", IsCaseSensitive = true }, new ChangeCaseSettings { ChangeCaseMode = ChangeCaseMode.Capitalize, ChangeOnlyText = "abc" } };
            yield return new object[] { new PrependTextSettings { PrependText = "new_" }, new PrependTextSettings { PrependText = "New_" } };
            yield return new object[] { new RemoveTextSettings { TextToRemove = "draft", IsCaseSensitive = true }, new RemoveTextSettings { TextToRemove = "Draft", IsCaseSensitive = true } };
            yield return new object[] { new ReplaceTextSettings { ReplaceThisText = " ", ReplaceTextWith = "_", IsCaseSensitive = true }, new ReplaceTextSettings { ReplaceThisText = " ", ReplaceTextWith = "-", IsCaseSensitive = true } };
            yield return new object[] { new TrimCharacterSettings { TrimCharacterMode = TrimCharacterMode.LeftAndRight, TrimCharacterLeftCount = 2, TrimCharacterRightCount = 3 }, new TrimCharacterSettings { TrimCharacterMode = TrimCharacterMode.LeftAndRight, TrimCharacterLeftCount = 2 } };
        }

        /// <summary>
        /// For every rule, the loaded copy and the clone must equal it and give the same hash,
        /// while the clone is a separate object.
        /// </summary>
        [Theory]
        [MemberData(nameof(RenameRules))]
        public void RenameRuleSavesLoadsAndClonesByValue(IRenameRuleSettings rule, IRenameRuleSettings other)
        {
            var loaded = RoundTrip(rule);
            var clone = (ISettings)rule.Clone();

            Assert.True(rule.Equals(loaded));
            Assert.Equal(rule.GetHashCode(), loaded.GetHashCode());
            Assert.NotSame(rule, clone);
            Assert.True(rule.Equals(clone));
            Assert.False(rule.Equals(other));

            // If the clone shared state with the source, resetting it would reset the source too
            // and the two would still compare equal; each case must also differ from its defaults.
            clone.SetDefaults();
            Assert.False(rule.Equals(clone));
        }

        [Fact]
        public void RenameFileSettingsCompareTheRuleAndItsSettings()
        {
            var settings = new RenameFileSettings { RenameRule = RenameRule.ReplaceText, RenameRuleSettings = new ReplaceTextSettings { ReplaceThisText = "a" } };

            var loaded = RoundTrip(settings);

            Assert.True(settings.Equals(loaded));
            Assert.True(settings.Equals((ISettings)settings.Clone()));
            Assert.True(new RenameFileSettings().Equals(new RenameFileSettings()));
            // Equality fails in both directions when one side has rule settings and the other
            // keeps its default rule settings.
            Assert.False(settings.Equals(new RenameFileSettings { RenameRule = RenameRule.ReplaceText }));
            Assert.False(new RenameFileSettings { RenameRule = RenameRule.ReplaceText }.Equals(settings));
            // Changing the loaded copy's rule kind alone makes it differ.
            loaded.RenameRule = RenameRule.RemoveText;
            Assert.False(settings.Equals(loaded));
        }
    }
}
