/*
 * Unit tests for the shared utility library: argument parsing, a growable bit array, byte-array
 * and integer helpers, file helpers, reflection by metadata row number, a folder watcher, a queued
 * invoker and a timer. Each test builds its own objects and temporary folders. The watcher and
 * invoker tests start background work and wait on events with timeouts, so their asserts depend on
 * timing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Ixrora.Shared.Utils.Collections;
using Ixrora.Shared.Utils.Extensions;
using Ixrora.Shared.Utils.IO;
using Ixrora.Shared.Utils.IO.Reflection;
using Ixrora.Shared.Utils.Reflection;
using Xunit;

namespace Ixrora.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void ArgumentsAreParsedChangedAndWrittenBack()
        {
            // Both - and / prefixes are accepted and a bare word becomes a key with a null value.
            // Only the first = splits a pair, so filter gets name=a.
            var args = ArgumentCollection.GetArgumets(new[] { "-port=COM3", "/speed=9600", "verbose", "-filter=name=a" });
            args.Add("big", "18446744073709551615");
            args.SetValue("port", "COM4");
            // The key is absent, and the written-back list has no entry for it, so SetValue on a
            // missing key is expected to be ignored.
            args.SetValue("absent", "x");

            Assert.Equal("COM4", (string)args["port"]);
            // The same stored string 9600 is expected to convert to both int and uint, and the
            // added value to ulong.MaxValue.
            Assert.Equal(9600, (int)args["speed"]);
            Assert.Equal(9600u, (uint)args["speed"]);
            Assert.Equal(ulong.MaxValue, (ulong)args["big"]);
            Assert.Null(args["verbose"]);
            Assert.Equal("name=a", (string)args["filter"]);
            // Every argument is written back with a - prefix, in insertion order, so the added big
            // comes last.
            Assert.Equal(new[] { "-port=COM4", "-speed=9600", "-verbose", "-filter=name=a", "-big=18446744073709551615" }, args.CreateStartupArgument());
        }

        [Fact]
        public void BitSetPastTheEndGrowsTheArray()
        {
            var bits = new CBitArray();
            // Setting bit 10 on an empty array grows it to two bytes.
            bits.Set(10);
            bits.Set(0);
            bits.Set(0, false);

            Assert.True(bits.Get(10));
            Assert.False(bits.Get(9));
            // Bits are counted from the most significant bit of each byte. Bit 10 is in byte 1 at
            // position 2, giving 0x20. Bit 0 was set and then cleared, which leaves byte 0 as 00.
            Assert.Equal("0020", bits.ToString());
            // Get does not grow the array, so index 16, one past the 16 bits now held, throws.
            Assert.Throws<ArgumentException>(() => bits.Get(16));
        }

        [Fact]
        public void IntegersBecomeBigEndianBytes()
        {
            // The result is the smallest of 1, 2 or 4 bytes that holds the value: 0x7F takes one
            // byte, 0xABC two, and 65536 four.
            Assert.Equal(new byte[] { 0x00, 0x01, 0x00, 0x00 }, 65536.ToArray());
            Assert.Equal(new byte[] { 0x0A, 0xBC }, 0xABC.ToArray());
            Assert.Equal(new byte[] { 0xFF }, ((byte)0xFF).ToArray());
            Assert.Equal(new byte[] { 0x7F }, 0x7F.ToArray());
            Assert.Equal(new byte[] { 0x00 }, 0.ToArray());
            // PadLeft puts zeros in front up to the length, PadRight puts them at the end, and
            // appending an empty array changes nothing.
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, new byte[] { 1, 2 }.PadLeft(4));
            Assert.Equal(new byte[] { 1, 2, 0 }, new byte[] { 1, 2 }.PadRight(3).AddRange(new byte[0]));
            // Only 7, 8 and 9 fit from offset 1 of the four-byte buffer. The next call puts 1 at
            // index 3, over the 9.
            var buf = new byte[4].SetRange(1, new byte[] { 7, 8, 9, 10 });
            buf.SetValueEx(3, 5, (byte)1);
            Assert.Equal(new byte[] { 0, 7, 8, 1 }, buf);
        }

        [Fact]
        public void ArrayHelpersRejectWrongInput()
        {
            // A string is not an integer type, so ToArray refuses it.
            Assert.Throws<ArgumentException>(() => ArrayExtensions.ToArray("text"));
            // A range that starts at 2 with length 2 runs past the three-byte array.
            Assert.Throws<ArgumentException>(() => new byte[] { 1, 2, 3 }.GetRange(2, 2));
            // The same key a under two prefixes counts as a duplicate.
            Assert.Throws<ArgumentException>(() => ArgumentCollection.GetArgumets(new[] { "-a=1", "/a=2" }));
            var empty = "";
            Assert.Throws<FileSystemException>(() => DirAccessor.Check(ref empty));
        }

        [Fact]
        public void TextAndBinaryFilesAreWrittenAndReadBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            dir.DirectoryCreate();
            string text = dir.PathCombine("a.txt"), binary = dir.PathCombine("b.bin");

            text.WriteAsTextFile("Штрих", Encoding.UTF8);
            // The true flag appends, so the read-back text is both parts joined.
            text.WriteAsTextFile("-код", Encoding.UTF8, true);
            binary.WriteAsBinaryFile(new byte[] { 1, 2 });
            binary.WriteAsBinaryFile(new byte[] { 3 }, true);

            Assert.Equal("Штрих-код", text.LoadAsTextFile());
            Assert.Equal(new byte[] { 1, 2, 3 }, binary.LoadAsBinaryFile());
            Assert.True(binary.FileExists());
            Assert.Equal("a", text.FileGetFileNameWithoutExtension());
            // GetTempPath is absolute, so the full directory name equals dir as built.
            Assert.Equal(dir, text.PathGetFullDirectoryName());
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Has a static constructor, two instance constructors and a public and a private field, so
        /// the lookups by row number have several candidates.
        /// </summary>
        public class Probe
        {
            public int Value;
            private int _calls;
            static Probe() { }
            public Probe() { }
            public Probe(int value) { Value = value; }
            public int Twice() { _calls++; return Value * 2; }
        }

        [Fact]
        public void ReflectionFindsMembersByRowNumber()
        {
            var reflection = new AdvancedReflection(typeof(Probe).Assembly);
            // The low 24 bits of a metadata token are the row number in its table; the top byte
            // names the table.
            int typeRid = typeof(Probe).MetadataToken & 0xFFFFFF;
            int methodRid = typeof(Probe).GetMethod("Twice").MetadataToken & 0xFFFFFF;

            Assert.Equal(typeof(Probe), reflection.FindType(typeRid));
            // The constructor is chosen by its parameter types, so value 21 doubled gives 42.
            var probe = (Probe)reflection.CreateInstance(typeRid, new[] { typeof(int) }, new object[] { 21 });
            Assert.Equal(42, reflection.FindMethod(typeRid, methodRid).Invoke(probe, null));
            // Probe has no constructor taking a string, and null is expected rather than an
            // exception.
            Assert.Null(reflection.CreateInstance(typeRid, new[] { typeof(string) }, new object[] { "x" }));
            Assert.IsType<Probe>(reflection.CreateInstance(typeRid, Type.EmptyTypes, null));
            foreach (var field in new[] { typeof(Probe).GetField("Value"), typeof(Probe).GetField("_calls", BindingFlags.Instance | BindingFlags.NonPublic) })
            {
                // Fields are found by row number whether public or private.
                Assert.Equal(field, reflection.FindField(typeRid, field.MetadataToken & 0xFFFFFF));
            }
        }

        [Fact]
        public void WatcherHandsADroppedFileToFileAction()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // None of these folders exist beforehand, so writing into in right after Start relies
            // on Start having created it.
            var agent = new FileWatcherAgent
            {
                InputLocation = Path.Combine(root, "in"),
                OutputLocation = Path.Combine(root, "out"),
                OutputErrorLocation = Path.Combine(root, "err"),
            };
            var moved = new ManualResetEvent(false);
            var failed = new ManualResetEvent(false);
            FileActionContainer failedFile = null;
            // The action receives the file and the output and error folders. A throw for bad.xml
            // covers the failure path.
            agent.FileAction = (file, output, errors) =>
            {
                if (file.FileName.EndsWith("bad.xml"))
                {
                    // Kept, so that its stream is not closed by the garbage collector.
                    failedFile = file;
                    failed.Set();
                    throw new InvalidDataException("bad request");
                }
                // The moved file is expected to get a prefix ending in - before its name.
                file.MoveFileTo(output);
                moved.Set();
            };
            agent.Start();
            try
            {
                File.WriteAllText(Path.Combine(root, "in", "req.xml"), "<req/>");
                Assert.True(moved.WaitOne(20000));
                Assert.Empty(Directory.GetFiles(Path.Combine(root, "in")));
                Assert.EndsWith("-req.xml", Directory.GetFiles(Path.Combine(root, "out")).Single());
                agent.CheckIOAccessWrite(root);

                // A FileAction that throws does not leave the file open.
                string bad = Path.Combine(root, "in", "bad.xml");
                File.WriteAllText(bad, "<bad/>");
                Assert.True(failed.WaitOne(20000));
                // Opening with FileShare.None succeeds only once no handle to the file remains, so
                // this is retried for up to 5 s.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    try { File.Open(bad, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose(); return true; }
                    catch (IOException) { return false; }
                }, 5000));

                // A stopped agent is not restarted by its self-check.
                agent.Stop();
                // Self-check settings are in milliseconds. The wait of 2.5 s below spans fifty
                // intervals, in which a restart would have moved late.xml.
                agent.SelfCheckEnabled = true;
                agent.SelfCheckInterval = 50;
                agent.SelfCheckTimeout = 100;
                agent.Start();
                agent.Stop();
                moved.Reset();
                File.WriteAllText(Path.Combine(root, "in", "late.xml"), "<late/>");
                Assert.False(moved.WaitOne(2500));
            }
            finally
            {
                // Runs again even after the earlier Stop, so a second Stop is expected to be
                // harmless.
                agent.Stop();
            }
        }

        [Fact]
        public void AnItemQueuedWhileTheQueueIsDrainedRunsInTheNextRound()
        {
            var invoker = new QueuedInvoker();
            var clock = Stopwatch.StartNew();
            var times = new List<long>();
            var done = new ManualResetEvent(false);
            // Declared first as null so the lambda can queue itself.
            QueuedInvokerHandler handler = null;
            handler = (target, parameters) =>
            {
                times.Add(clock.ElapsedMilliseconds);
                // An item queued while the handler runs is only taken in the next round, so three
                // calls span two gaps between rounds.
                if (times.Count < 3) invoker.QueueItem(null, handler, null);
                else done.Set();
                return null;
            };
            invoker.Start();
            invoker.QueueItem(null, handler, null);
            Assert.True(done.WaitOne(5000));
            // Two gaps of about 50 ms each give some 100 ms between the first and third call; the
            // lower bound of 90 allows for timer slack.
            invoker.Stop();
            // The worker sleeps 50 ms between rounds.
            Assert.InRange(times[2] - times[0], 90, 5000);
        }

        [Fact]
        public void PerformanceCounterMeasuresASleep()
        {
            var counter = new Ixrora.Shared.Utils.Performance.PerformanceCounter();
            counter.Start();
            Thread.Sleep(200);
            counter.Stop();
            // Duration is in seconds, so a 200 ms sleep is about 0.2.
            Assert.InRange(counter.Duration, 0.19, 2.0);
        }
    }
}
