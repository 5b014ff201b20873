/*
 * Runs every file and folder designer class through DesignerRoundTrip.Check with a JSON sample of
 * its parameters. It then saves one CreateFile activity and runs it in the robot to see the file
 * appear. Types are resolved by assembly-qualified name from the FilesEventsIde assembly, under
 * its Files, Files.TextFiles and Folders namespaces.
 */
using Xunit;

namespace BasicPackage.Tests;

public class FilesEventsIdeTests
{
    // each designer class (the six dual-exit ones that the run-time leaves by the False exit also keep it): defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("Files.CompressFilesIde.CompressFilesIde", "CompressFiles", "{'Path':'x','FileNames':['a'],'DestinationFolder':'x','ZipName':'x','CompressFormat':'x'}")]
    [InlineData("Files.CopyFileIde.CopyFileIde", "CopyFile", "{'Path':'x','DestinationFolder':'x','Overwrite':true}")]
    [InlineData("Files.CreateFileIde.CreateFileIde", "CreateFile", "{'Path':'x','FileName':'x','Extension':'x','Overwrite':true,'CreatePath':true}")]
    [InlineData("Files.DecompressionIde.DecompressionIde", "Decompression", "{'Path':'x','FileName':'x','DestinationFolder':'x'}")]
    [InlineData("Files.DeleteFilesIde.DeleteFileIde", "DeleteFile", "{'Path':'x','FileName':'x'}")]
    [InlineData("Files.DownloadFileIde.DownloadFileIde", "DownloadFile", "{'FileURL':'x','DestinationFolder':'x','NewFileName':'x'}")]
    [InlineData("Files.GetFilesIde.GetFilesIde", "GetFiles", "{'Path':'x','VariableName':'x'}")]
    [InlineData("Files.LocateFileIde.LocateFileIde", "LocateFile", "{'IdNextActivityFalse':'00000000-0000-0000-0000-000000000003','InitialFolder':'x','FileName':'x','VariableName':'x'}")]
    [InlineData("Files.MoveFilesIde.MoveFileIde", "MoveFile", "{'IdNextActivityFalse':'00000000-0000-0000-0000-000000000003','Path':'x','FileName':'x','DestinationFolder':'x'}")]
    [InlineData("Files.RenameFileIde.RenameFileIde", "RenameFile", "{'IdNextActivityFalse':'00000000-0000-0000-0000-000000000003','Path':'x','FileName':'x','NewFileName':'x'}")]
    [InlineData("Files.TextFilesIde.CleanFileIde.CleanFileIde", "CleanFile", "{'Path':'x'}")]
    [InlineData("Files.TextFilesIde.ConcatenateInFileIde.ConcatenateInFileIde", "ConcatenateInFile", "{'Path':'x','TextToWrite':'x','AddNewLine':true,'CreateFile':true}")]
    [InlineData("Files.TextFilesIde.LocateTextInFileIde.LocateTextInFileIde", "LocateTextInFile", "{'Path':'x','TextToSearch':'x','MatchUppercase':true}")]
    [InlineData("Files.TextFilesIde.NumberOfMatchesInTextIde.NumberOfMatchesInTextIde", "NumberOfMatchesInText", "{'Path':'x','TextToSearch':'x','MatchUppercase':true,'NumberOfMatches':'x'}")]
    [InlineData("Files.TextFilesIde.ReadTextFileIde.ReadTextFileIde", "ReadTextFile", "{'Path':'x','TextVariableName':'x'}")]
    [InlineData("Files.TextFilesIde.WriteToFileIde.WriteToFileIde", "WriteToFile", "{'Path':'x','TextToWrite':'x','CreateFile':true}")]
    [InlineData("Files.ValidateFileIde.ValidateFileIde", "ValidateFile", "{'Path':'x','FileName':'x'}")]
    [InlineData("Folders.ClearFolderIde.ClearFolderIde", "ClearFolder", "{'Path':'x','FolderName':'x'}")]
    [InlineData("Folders.CompressFoldersIde.CompressFilesIde", "CompressFolders", "{'Path':'x','FolderNames':['a'],'DestinationFolder':'x','ZipName':'x','CompressFormat':'x'}")]
    [InlineData("Folders.CopyFolderIde.CopyFolderIde", "CopyFolder", "{'Path':'x','FolderName':'x','DestinationFolder':'x','Overwrite':true}")]
    [InlineData("Folders.CreateFolderIde.CreateFolderIde", "CreateFolder", "{'DestinationFolder':'x','NewFolderName':'x'}")]
    [InlineData("Folders.DeleteFolderIde.DeleteFolderIde", "DeleteFolder", "{'Path':'x','FolderName':'x'}")]
    [InlineData("Folders.GetFoldersIde.GetFoldersIde", "GetFolders", "{'Path':'x','VariableName':'x'}")]
    [InlineData("Folders.LocateFolder.LocateFolderIde", "LocateFolder", "{'IdNextActivityFalse':'00000000-0000-0000-0000-000000000003','InitialFolder':'x','FolderName':'x','VariableName':'x'}")]
    [InlineData("Folders.MoveFolderIde.MoveFolderIde", "MoveFolder", "{'IdNextActivityFalse':'00000000-0000-0000-0000-000000000003','Path':'x','FolderName':'x','DestinationFolder':'x'}")]
    [InlineData("Folders.RenameFolderIde.RenameFolderIde", "RenameFolder", "{'IdNextActivityFalse':'00000000-0000-0000-0000-000000000003','Path':'x','FolderName':'x','NewFolderName':'x'}")]
    [InlineData("Folders.ValidateFolderIde.ValidateFolderIde", "ValidateFolder", "{'Path':'x','FolderName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"FilesEventsIde.{type}, FilesEventsIde"), eventName, values);

    // what the designer saves, the robot runs: CreateFile in a temp folder
    [Fact]
    public void SavedActivityRunsInTheRobot()
    {
        // A fresh temp folder keeps the created file apart from other runs and is deleted once the
        // asserts pass.
        var dir = Directory.CreateTempSubdirectory("ide").FullName;
        // Only Path, FileName and Extension are given, and no variables are defined. The created
        // file must be a.txt, the name and extension joined by a dot.
        var r = DesignerRoundTrip.Run("[]", (Type.GetType("FilesEventsIde.Files.CreateFileIde.CreateFileIde, FilesEventsIde"),
            new Newtonsoft.Json.Linq.JObject { ["Path"] = dir, ["FileName"] = "a", ["Extension"] = "txt" }.ToString()));
        Assert.False(r.Failed, r.Output);
        Assert.True(File.Exists(Path.Combine(dir, "a.txt")));
        Directory.Delete(dir, true);
    }
}
