/*
 * Tests the view models and engine against a fresh temporary folder, created anew for each test,
 * and checks the files they write and the Messenger messages they send. The constructor records
 * every message of any type. Background jobs are awaited by polling that record through
 * WaitForMessages. Dispose unregisters the recorder and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using GalaSoft.MvvmLight.Messaging;
using MetaVideoEditorEvolved.Messages;
using MetaVideoEditorEvolved.ViewModel;
using mveEngine;
using mveEngine.Controller;
using mveEngine.Item;
using Xunit;

namespace MetaVideoEditorEvolved.Tests
{
    // One class, never run in parallel: Config, Library and Messenger.Default are shared.
    public class JobTests : IDisposable
    {
        private readonly List<object> messages = new List<object>();
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public JobTests()
        {
            // Passing true also delivers messages of derived types, so registering for object
            // catches every message. The lock is needed because BackgroundWorker events can arrive
            // on pool threads when no dispatcher is present.
            Messenger.Default.Register<object>(this, true, message => { lock (messages) messages.Add(message); });
        }

        public void Dispose()
        {
            Messenger.Default.Unregister(this);
            Directory.Delete(dir, true);
        }

        private List<object> WaitForMessages(int count)
        {
            // Fails the test if the count isn't reached within ten seconds, and returns a copy so
            // later messages can't change what is asserted.
            Assert.True(SpinWait.SpinUntil(() => { lock (messages) return messages.Count >= count; }, 10000));
            lock (messages) return messages.ToList();
        }

        [Fact]
        public void SplashLoadsLibraryThenOpensMainWindowUnlessRebuild()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Alien"));
            Directory.CreateDirectory(Path.Combine(dir, "Heat"));
            File.WriteAllText(Path.Combine(dir, "loose.avi"), "");
            // The missing root checks that Library.Load skips folders that don't exist, and
            // loose.avi checks that only subfolders become items.
            Config.Instance.RootFolders = new List<string> { dir, Path.Combine(dir, "missing") };

            var vm = new SplashScreenVM(false);
            vm.LoadedCommand.Execute(null);
            var sent = WaitForMessages(2);
            Assert.Equal(new[] { "Alien", "Heat" }, Library.Items.Select(item => item.Title).OrderBy(title => title));
            Assert.Equal(WindowType.MainWindow, ((OpenWindowMessage)sent[0]).WindowToOpen);
            Assert.Equal(WindowType.SplashScreen, ((CloseMessage)sent[1]).WindowToClose);

            // The second run, with rebuild true, must send only the CloseMessage.
            messages.Clear();
            vm = new SplashScreenVM(true);
            vm.LoadedCommand.Execute(null);
            Assert.IsType<CloseMessage>(Assert.Single(WaitForMessages(1)));
        }

        [Fact]
        public void CreateMediaFolderMovesEachVideoIntoItsOwnFolder()
        {
            File.WriteAllText(Path.Combine(dir, "Alien.avi"), "");
            File.WriteAllText(Path.Combine(dir, "Heat.MKV"), "");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "");
            // A directory with a video extension must not be listed.
            Directory.CreateDirectory(Path.Combine(dir, "Done.mp4"));

            var vm = new CreateMediaFolderVM { Path = dir };
            // Only Alien and Heat are expected: the upper-case extension matches and notes.txt is
            // left out.
            Assert.Equal(new[] { "Alien", "Heat" }, vm.Items.Select(item => item.FolderName).OrderBy(name => name));

            vm.ExecuteCommand.Execute(null);
            // Path is changed while the job runs, yet the asserts below still expect the moved
            // files under the first folder.
            vm.Path = Directory.CreateDirectory(Path.Combine(dir, "Other")).FullName;
            // CloseCommand becoming executable is taken as the sign that the job has finished.
            Assert.True(SpinWait.SpinUntil(() => vm.CloseCommand.CanExecute(null), 10000));
            Assert.True(File.Exists(Path.Combine(dir, "Alien", "Alien.avi")));
            Assert.True(File.Exists(Path.Combine(dir, "Heat", "Heat.MKV")));
        }

        [Fact]
        public void SearchListsMatchesAndAppliesTheChosenOne()
        {
            var item = new MediaItem { Title = "alien" };
            var vm = new SearchVM(item);
            vm.SearchMedia();
            // Matching ignores case, so alien finds both Alien entries.
            Assert.Equal(new[] { "Alien", "Alien 3" }, vm.Results.Select(result => result.Title));

            vm.SelectedItem = vm.Results[1];
            vm.UpdateItemSelected();
            Assert.Equal("Alien 3", item.Title);
            Assert.Equal("https://example.org/alien-3", item.Url);

            vm.SearchText = " ";
            vm.SearchMedia();
            Assert.Empty(vm.Results);
        }

        [Fact]
        public void AutoSearchAppliesFirstResultsThenCloses()
        {
            var known = new MediaItem { Title = "heat" };
            var unknown = new MediaItem { Title = "Unknown film" };
            var vm = new MultiAutoSearchVM(new[] { known, unknown });
            vm.StartCommand.Execute(null);

            // The asserts use OfType and Contains rather than positions, because without a
            // dispatcher progress and completion events may arrive in any order.
            var sent = WaitForMessages(3);
            var searched = sent.OfType<MediaItemChanged>().Select(message => message.SearchItem).ToList();
            Assert.Contains(known, searched);
            Assert.Contains(unknown, searched);
            Assert.Equal(WindowType.MultiAutoSearch, sent.OfType<CloseMessage>().Single().WindowToClose);
            // heat is replaced by the first result's title, Heat.
            Assert.Equal("Heat", known.Title);
            Assert.Null(unknown.Url);
        }

        [Fact]
        public void SettingsSavesRemainingRootFolders()
        {
            // This is the same path Config uses. The user's real settings file is kept and then
            // restored right after the save, before any assert can fail.
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaVideoEditorEvolved", "Config.xml");
            var kept = File.Exists(file) ? File.ReadAllText(file) : null;
            Config.Instance.RootFolders = new List<string> { "/films" };
            var vm = new SettingsVM();
            Assert.False(vm.RemoveFolderCommand.CanExecute(null));

            vm.RootFolders.Add("/series");
            vm.RootFolders.Add("/old");
            vm.SelectedFolder = "/old";
            vm.RemoveFolderCommand.Execute(null);
            vm.SaveCommand.Execute(null);
            var saved = File.ReadAllText(file);
            if (kept == null) File.Delete(file); else File.WriteAllText(file, kept);

            // Both the in-memory Config and the written file must hold the list without /old.
            Assert.Equal(new[] { "/films", "/series" }, Config.Instance.RootFolders);
            Assert.Equal(new[] { "/films", "/series" }, ((Config)new XmlSerializer(typeof(Config)).Deserialize(new StringReader(saved))).RootFolders);
            // Single shows that Save sent exactly one message, the close request for the settings
            // window.
            Assert.Equal(WindowType.SettingsWindow, ((CloseMessage)Assert.Single(messages)).WindowToClose);
        }
    }
}
