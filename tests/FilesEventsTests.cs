/*
 * Runs each file, text-file and folder activity as a one-step flow against a private temp folder,
 * then checks the result on disk or in flow variables. Run serialises the parameters into the flow
 * JSON and hands it to FlowRunner. Ok, List and Entries then read the FlowResult or the zip that
 * was written. Write and P build fixtures under D, which each test instance creates and Dispose
 * deletes with all its content, so no test sees another's files. Three shared theories check how
 * activities react to a missing source or to a file standing where a folder should be.
 */
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using Robot;
using Xunit;

// Run-time jobs of 018_FilesEvents, each run as a one-activity flow through the robot's runner.
// Every flow gets a String variable "d" holding a fresh temp dir, so paths are written "{d}/...".
public class FilesEventsTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own fresh folder. The
    /// recursive Delete in Dispose also removes whatever the activities created inside it.
    /// </summary>
    readonly string D = Directory.CreateTempSubdirectory("files").FullName;
    public void Dispose() => Directory.Delete(D, true);

    /// <summary>
    /// Maps a relative path written with forward slashes onto D. Write returns this same full path,
    /// which LocateFile compares against the activity's output.
    /// </summary>
    string P(string rel) => Path.Combine(D, rel);
    /// <summary>
    /// Creates the parent folders first, so nested fixtures such as "f/sub/b.txt" need no separate
    /// setup. The default content is "x".
    /// </summary>
    string Write(string rel, string text = "x") { Directory.CreateDirectory(Path.GetDirectoryName(P(rel))); File.WriteAllText(P(rel), text); return P(rel); }

    /// <summary>
    /// A null projectPath is serialised as JSON null. Parameters may be an anonymous object or a
    /// JsonElement, and both are written as a JSON object. The activity id can be fixed because the
    /// flow holds only this one activity.
    /// </summary>
    FlowResult Run(string eventName, object parameters, string projectPath = null) =>
        FlowRunner.Run($$"""
        { "ProjectPath": {{JsonSerializer.Serialize(projectPath)}},
          "Variables": [ {"Name":"d","Type":"String","Value":{{JsonSerializer.Serialize(D)}}} ],
          "Activities": [ {"Id":"00000000-0000-0000-0000-000000000001","EventName":"{{eventName}}","Name":"n","Caption":"c","SingleOutput":false,
                           "Parameters": {{JsonSerializer.Serialize(parameters)}} } ] }
        """);

    /// <summary>
    /// The flow must not fail, and its output becomes the assertion message. The last step's
    /// Success must match the expected exit: true for the true exit, false for the false one.
    /// </summary>
    static void Ok(FlowResult r, bool exit = true) { Assert.False(r.Failed, r.Output); Assert.Equal(exit, r.Steps[^1].Result.Success); }
    /// <summary>
    /// The variable's value is a List&lt;string&gt;. Sorting it makes the assertion independent of
    /// the order in which the activity listed the entries.
    /// </summary>
    static List<string> List(FlowResult r, string name) => ((List<string>)r.Var(name).Value).OrderBy(s => s).ToList();
    /// <summary>
    /// Entries ending in "/" are folder entries and are dropped, so only files are compared, sorted
    /// by their full name inside the archive.
    /// </summary>
    static string[] Entries(string zip) { using var z = ZipFile.OpenRead(zip); return z.Entries.Select(e => e.FullName).Where(n => !n.EndsWith("/")).OrderBy(n => n).ToArray(); }

    // ---- Files ----

    [Fact]
    public void CompressFiles_WritesZipWithTheFiles()
    {
        Write("in/a.txt"); Write("in/b.txt");
        // FileNames are relative to Path. The test expects ZipName "z" to be written as z.zip in
        // out.
        Ok(Run("CompressFiles", new { Path = "{d}/in", FileNames = new[] { "a.txt", "b.txt" }, DestinationFolder = "{d}/out", ZipName = "z", CompressFormat = "zip" }));
        Assert.Equal(new[] { "a.txt", "b.txt" }, Entries(P("out/z.zip")));
    }

    [Fact]
    public void Decompression_ExtractsZip()
    {
        Write("src/a.txt", "hello");
        // The zip is built from src, so its entries sit at the archive root and extract straight
        // into out.
        ZipFile.CreateFromDirectory(P("src"), P("z.zip"));
        Ok(Run("Decompression", new { Path = "{d}", FileName = "z.zip", DestinationFolder = "{d}/out" }));
        Assert.Equal("hello", File.ReadAllText(P("out/a.txt")));
    }

    [Fact]
    public void CopyFile_ResolvesPathAgainstProjectPath()
    {
        Write("a.txt", "1");
        // Path "a.txt" is relative, so the activity can find the source only through the
        // ProjectPath D.
        Ok(Run("CopyFile", new { Path = "a.txt", DestinationFolder = "{d}/out", Overwrite = false }, D));
        Assert.Equal("1", File.ReadAllText(P("out/a.txt")));
    }

    [Theory]
    [InlineData(false, "old")]
    [InlineData(true, "new")]
    public void CopyFile_ExistingTargetIsReplacedOnlyWithOverwrite(bool overwrite, string expected)
    {
        // The target already holds "old". With Overwrite false it must keep that text; with
        // Overwrite true it must become "new".
        Write("a.txt", "new"); Write("out/a.txt", "old");
        Ok(Run("CopyFile", new { Path = "{d}/a.txt", DestinationFolder = "{d}/out", Overwrite = overwrite }));
        Assert.Equal(expected, File.ReadAllText(P("out/a.txt")));
    }

    [Fact]
    public void CreateFile_CreatesPathAndFile()
    {
        // CreatePath true lets the activity create the missing folder "new" before it creates
        // f.txt inside it.
        Ok(Run("CreateFile", new { Path = "{d}/new", FileName = "f", Extension = "txt", Overwrite = false, CreatePath = true }));
        Assert.True(File.Exists(P("new/f.txt")));
    }

    [Fact]
    public void CreateFile_KeepsExistingFileWithoutOverwrite()
    {
        // Without Overwrite, the existing f.txt keeps its content "keep" and the flow still
        // succeeds.
        Write("f.txt", "keep");
        Ok(Run("CreateFile", new { Path = "{d}", FileName = "f", Extension = "txt", Overwrite = false, CreatePath = false }));
        Assert.Equal("keep", File.ReadAllText(P("f.txt")));
    }

    [Fact]
    public void DeleteFile_DeletesFile()
    {
        Write("a.txt");
        Ok(Run("DeleteFile", new { Path = "{d}", FileName = "a.txt" }));
        Assert.False(File.Exists(P("a.txt")));
    }

    [Theory]
    [InlineData("/file.txt", false)]
    [InlineData("/missing", true)]
    public void DownloadFile_SavesServedFile_FailsOnHttpError(string urlPath, bool fails)
    {
        // Binding to port 0 lets the OS pick a free port. The listener is stopped at once so that
        // HttpListener can take the same port.
        var tcp = new TcpListener(IPAddress.Loopback, 0); tcp.Start(); int port = ((IPEndPoint)tcp.LocalEndpoint).Port; tcp.Stop();
        using var http = new HttpListener(); http.Prefixes.Add($"http://127.0.0.1:{port}/"); http.Start();
        // Serves a single request. "/file.txt" gets status 200 and any other path gets 404, but
        // both carry the body "served", so only the status code separates the two cases.
        _ = Task.Run(async () =>
        {
            var ctx = await http.GetContextAsync();
            ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/file.txt" ? 200 : 404;
            ctx.Response.OutputStream.Write("served"u8); ctx.Response.Close();
        });
        var r = Run("DownloadFile", new { FileURL = $"http://127.0.0.1:{port}{urlPath}", DestinationFolder = "{d}/dl", NewFileName = "f.txt" });
        // A 404 must make the flow fail rather than take a false exit. Only the successful case is
        // checked on disk.
        Assert.Equal(fails, r.Failed);
        if (!fails) Assert.Equal("served", File.ReadAllText(P("dl/f.txt")));
    }

    [Fact]
    public void GetFiles_ListsFileNames()
    {
        // The folder sub must not appear in the result, which holds plain names of files only.
        Write("a.txt"); Write("b.txt"); Directory.CreateDirectory(P("sub"));
        var r = Run("GetFiles", new { Path = "{d}", VariableName = "files" });
        Ok(r);
        Assert.Equal(new[] { "a.txt", "b.txt" }, List(r, "files"));
    }

    [Theory]
    [InlineData("b.txt", true)]
    [InlineData("none.txt", false)]
    public void LocateFile_FindsRecursively_ElseFalseExit(string name, bool found)
    {
        // b.txt lies two levels down, so finding it shows the search recurses. The result holds
        // full paths, matching what Write returns.
        var b = Write("x/y/b.txt");
        var r = Run("LocateFile", new { InitialFolder = "{d}", FileName = name, VariableName = "found" });
        Ok(r, found);
        // When nothing is found the variable is never created, so Var returns null.
        if (found) Assert.Equal(new[] { b }, List(r, "found"));
        else Assert.Null(r.Var("found"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MoveFile_MovesFile_MissingSourceTakesFalseExit(bool exists)
    {
        if (exists) Write("a.txt");
        // out exists in both cases, so the presence of a.txt is the only difference between them.
        Directory.CreateDirectory(P("out"));
        Ok(Run("MoveFile", new { Path = "{d}", FileName = "a.txt", DestinationFolder = "{d}/out" }), exists);
        Assert.Equal(exists, File.Exists(P("out/a.txt")));
    }

    [Fact]
    public void MoveFile_ExistingTargetFails()
    {
        Write("a.txt", "new"); Write("out/a.txt", "old");
        var r = Run("MoveFile", new { Path = "{d}", FileName = "a.txt", DestinationFolder = "{d}/out" });
        // An existing target makes the move fail with the translated access error, and the target
        // keeps its old content.
        Assert.True(r.Failed);
        Assert.Equal(Translator.Localization.Translate("Files_ExceptionAccessingFiles", "BasicPackageTranslator"), r.Steps[^1].Result.Exception.Message);
        Assert.Equal("old", File.ReadAllText(P("out/a.txt")));
    }

    [Fact]
    public void RenameFile_RenamesFile()
    {
        Write("a.txt");
        Ok(Run("RenameFile", new { Path = "{d}", FileName = "a.txt", NewFileName = "b.txt" }));
        Assert.True(File.Exists(P("b.txt")));
        Assert.False(File.Exists(P("a.txt")));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ValidateFile_TakesExitByExistence(bool exists)
    {
        if (exists) Write("a.txt");
        Ok(Run("ValidateFile", new { Path = "{d}", FileName = "a.txt" }), exists);
    }

    // Missing source: these activities check it and end in an error.
    [Theory]
    [InlineData("CopyFile", """{"Path":"{d}/none.txt","DestinationFolder":"{d}/out"}""")]
    [InlineData("RenameFile", """{"Path":"{d}","FileName":"none.txt","NewFileName":"b.txt"}""")]
    [InlineData("CreateFile", """{"Path":"{d}/none","FileName":"f","Extension":"txt","CreatePath":false}""")]
    [InlineData("CleanFile", """{"Path":"{d}/none.txt"}""")]
    [InlineData("ConcatenateInFile", """{"Path":"{d}/none.txt","TextToWrite":"b","CreateFile":false}""")]
    [InlineData("LocateTextInFile", """{"Path":"{d}/none.txt","TextToSearch":"b"}""")]
    [InlineData("NumberOfMatchesInText", """{"Path":"{d}/none.txt","TextToSearch":"b","NumberOfMatches":"n"}""")]
    [InlineData("ReadTextFile", """{"Path":"{d}/none.txt","TextVariableName":"t"}""")]
    [InlineData("WriteToFile", """{"Path":"{d}/none.txt","TextToWrite":"b","CreateFile":false}""")]
    [InlineData("RenameFolder", """{"Path":"{d}","FolderName":"none","NewFolderName":"b"}""")]
    [InlineData("LocateFile", """{"InitialFolder":"{d}/none","FileName":"a.txt","VariableName":"v"}""")]
    [InlineData("Decompression", """{"Path":"{d}","FileName":"none.zip","DestinationFolder":"{d}/out"}""")]
    public void MissingSource_Fails(string eventName, string parameters)
    {
        // Parsing the InlineData string into a JsonElement lets Run serialise it unchanged as the
        // parameters object.
        var r = Run(eventName, JsonDocument.Parse(parameters).RootElement);
        Assert.True(r.Failed);
        // Each of these activities must end in the package's CustomException, not in a bare I/O
        // exception.
        Assert.IsAssignableFrom<Exceptions.CustomException>(r.Steps[^1].Result.Exception);
    }

    // A folder on the path that is a file: the I/O error ends the activity in its error.
    [Theory]
    [InlineData("CreateFile", """{"Path":"{d}/a.txt/sub","FileName":"f","Extension":"txt","CreatePath":true}""")]
    [InlineData("WriteToFile", """{"Path":"{d}/a.txt/f.txt","TextToWrite":"b","CreateFile":true}""")]
    [InlineData("ConcatenateInFile", """{"Path":"{d}/a.txt/f.txt","TextToWrite":"b","CreateFile":true}""")]
    public void FolderThatIsAFile_Fails(string eventName, string parameters)
    {
        Write("a.txt");
        // a.txt is a file, so every path below "{d}/a.txt/" runs into it. The checks then are
        // those of MissingSource_Fails.
        MissingSource_Fails(eventName, parameters);
    }

    // Missing source: these activities check it and do nothing.
    [Theory]
    [InlineData("DeleteFile", """{"Path":"{d}","FileName":"none.txt"}""")]
    [InlineData("DeleteFolder", """{"Path":"{d}","FolderName":"none"}""")]
    [InlineData("ClearFolder", """{"Path":"{d}","FolderName":"none"}""")]
    public void MissingSource_IsSkipped(string eventName, string parameters) =>
        Ok(Run(eventName, JsonDocument.Parse(parameters).RootElement));

    // ---- Text files ----

    [Fact]
    public void CleanFile_EmptiesFile()
    {
        Write("a.txt", "text");
        Ok(Run("CleanFile", new { Path = "{d}/a.txt" }));
        // The file remains but has no content.
        Assert.Equal("", File.ReadAllText(P("a.txt")));
    }

    [Theory]
    [InlineData(true, true, "a\nb")]
    [InlineData(true, false, "ab")]
    [InlineData(false, false, "b")]
    public void ConcatenateInFile_AppendsOrCreates(bool exists, bool newLine, string expected)
    {
        // Three cases: an existing "a" plus "b" with a line break, the same without one, and a
        // missing file that CreateFile true lets the activity create holding only "b".
        if (exists) Write("a.txt", "a");
        Ok(Run("ConcatenateInFile", new { Path = "{d}/a.txt", TextToWrite = "b", CreateFile = true, AddNewLine = newLine }));
        // The expected text is written with "\n" and turned into the platform line break before
        // the comparison.
        Assert.Equal(expected.Replace("\n", Environment.NewLine), File.ReadAllText(P("a.txt")));
    }

    [Theory]
    [InlineData("hello", false, true)]
    [InlineData("HELLO", false, true)]
    [InlineData("HELLO", true, false)]
    [InlineData("bye", false, false)]
    public void LocateTextInFile_TakesExitByMatch(string text, bool matchUppercase, bool found)
    {
        // Against "say hello": "hello" matches, and "HELLO" matches only while MatchUppercase is
        // false. "bye" never matches, which gives the false exit.
        Write("a.txt", "say hello");
        Ok(Run("LocateTextInFile", new { Path = "{d}/a.txt", TextToSearch = text, MatchUppercase = matchUppercase }), found);
    }

    [Theory]
    [InlineData("a b", false, 2)]
    [InlineData("ab", false, 0)]
    [InlineData("A", false, 3)]
    [InlineData("A", true, 1)]
    public void NumberOfMatchesInText_CountsIntoNewVariable(string text, bool matchUppercase, int count)
    {
        // In "a b a bA", "a b" occurs twice, and "ab" never occurs because each lower-case a is
        // followed by a space. Ignoring case, "A" counts both lower-case a and the final A, giving
        // 3. With MatchUppercase true it counts only the final A, giving 1.
        Write("a.txt", "a b a bA");
        var r = Run("NumberOfMatchesInText", new { Path = "{d}/a.txt", TextToSearch = text, MatchUppercase = matchUppercase, NumberOfMatches = "n" });
        Ok(r);
        // The count is stored as an int in the newly created variable n.
        Assert.Equal(count, r.Var("n").Value);
    }

    [Fact]
    public void ReadTextFile_ReadsIntoNewVariable()
    {
        Write("a.txt", "content");
        var r = Run("ReadTextFile", new { Path = "{d}/a.txt", TextVariableName = "t" });
        Ok(r);
        Assert.Equal("content", r.Var("t").Value);
    }

    [Fact]
    public void WriteToFile_WritesText()
    {
        Write("a.txt", "old");
        // CreateFile is false because the file already exists. Its old text is replaced, not
        // appended to.
        Ok(Run("WriteToFile", new { Path = "{d}/a.txt", TextToWrite = "new", CreateFile = false }));
        Assert.Equal("new", File.ReadAllText(P("a.txt")));
    }

    // ---- Folders ----

    [Fact]
    public void ClearFolder_EmptiesFolder()
    {
        // Both a file and a subfolder with content must go, while f itself stays.
        Write("f/a.txt"); Write("f/sub/b.txt");
        Ok(Run("ClearFolder", new { Path = "{d}", FolderName = "f" }));
        Assert.Empty(Directory.GetFileSystemEntries(P("f")));
    }

    [Fact]
    public void CompressFolders_WritesZipWithTheFolders()
    {
        Write("f1/a.txt"); Write("f2/sub/b.txt");
        // Each entry keeps its folder name as the top level, and nested paths such as sub are kept
        // beneath it.
        Ok(Run("CompressFolders", new { Path = "{d}", FolderNames = new[] { "f1", "f2" }, DestinationFolder = "{d}/out", ZipName = "z.zip", CompressFormat = "zip" }));
        Assert.Equal(new[] { "f1/a.txt", "f2/sub/b.txt" }, Entries(P("out/z.zip")));
    }

    [Fact]
    public void CopyFolder_CopiesRecursively_KeepsExistingWithoutOverwrite()
    {
        // out/f/a.txt already exists, so without Overwrite it keeps "old", while the new sub/b.txt
        // is still copied into the target tree.
        Write("f/a.txt", "new"); Write("f/sub/b.txt", "b"); Write("out/f/a.txt", "old");
        Ok(Run("CopyFolder", new { Path = "{d}", FolderName = "f", DestinationFolder = "{d}/out", Overwrite = false }));
        Assert.Equal("b", File.ReadAllText(P("out/f/sub/b.txt")));
        Assert.Equal("old", File.ReadAllText(P("out/f/a.txt")));
    }

    [Fact]
    public void CreateFolder_CreatesFolder()
    {
        // DestinationFolder is the parent folder, and NewFolderName is the folder created inside
        // it.
        Ok(Run("CreateFolder", new { DestinationFolder = "{d}", NewFolderName = "new" }));
        Assert.True(Directory.Exists(P("new")));
    }

    [Fact]
    public void DeleteFolder_DeletesFolderWithContent()
    {
        // The folder holds a subfolder with a file, so the delete has to remove content at more
        // than one level.
        Write("f/sub/a.txt");
        Ok(Run("DeleteFolder", new { Path = "{d}", FolderName = "f" }));
        Assert.False(Directory.Exists(P("f")));
    }

    [Fact]
    public void GetFolders_ListsFolderNames()
    {
        // Only f1 and f2 are listed: deep lies one level too low, and a.txt is a file.
        Directory.CreateDirectory(P("f1/deep")); Directory.CreateDirectory(P("f2")); Write("a.txt");
        var r = Run("GetFolders", new { Path = "{d}", VariableName = "folders" });
        Ok(r);
        Assert.Equal(new[] { "f1", "f2" }, List(r, "folders"));
    }

    [Theory]
    [InlineData("deep", true)]
    [InlineData("none", false)]
    public void LocateFolder_FindsRecursively_ElseFalseExit(string name, bool found)
    {
        // deep lies one level below f1, and the result holds its full path.
        Directory.CreateDirectory(P("f1/deep"));
        var r = Run("LocateFolder", new { InitialFolder = "{d}", FolderName = name, VariableName = "found" });
        Ok(r, found);
        if (found) Assert.Equal(new[] { P("f1/deep") }, List(r, "found"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MoveFolder_MovesFolder_MissingSourceTakesFalseExit(bool exists)
    {
        // out exists in both cases, and the folder f moves into it as out/f, together with its
        // a.txt.
        if (exists) Write("f/a.txt");
        Directory.CreateDirectory(P("out"));
        Ok(Run("MoveFolder", new { Path = "{d}", FolderName = "f", DestinationFolder = "{d}/out" }), exists);
        Assert.Equal(exists, File.Exists(P("out/f/a.txt")));
    }

    [Fact]
    public void RenameFolder_RenamesFolder()
    {
        Write("f/a.txt");
        Ok(Run("RenameFolder", new { Path = "{d}", FolderName = "f", NewFolderName = "g" }));
        // The content moves along with the folder under its new name.
        Assert.True(File.Exists(P("g/a.txt")));
        Assert.False(Directory.Exists(P("f")));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ValidateFolder_TakesExitByExistence(bool exists)
    {
        // Only a folder named f counts. When it is absent, the activity takes its false exit.
        if (exists) Directory.CreateDirectory(P("f"));
        Ok(Run("ValidateFolder", new { Path = "{d}", FolderName = "f" }), exists);
    }
}
