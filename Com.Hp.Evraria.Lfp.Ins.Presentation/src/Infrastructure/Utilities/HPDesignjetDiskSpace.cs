namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    using System;
    using System.IO;

    /// <summary>
    /// Units in which the free disk space is given.
    /// </summary>
    public enum HPDesignjetDiskUnit
    {
        Bytes,
        KB,
        MB,
        GB
    }

    /// <summary>
    /// Free space of the disk the installer unpacks to (the drive of the temporary folder).
    /// </summary>
    public class HPDesignjetDiskSpace
    {
        public double GetFreeSpace(HPDesignjetDiskUnit unit)
        {
            var drive = new DriveInfo(Path.GetPathRoot(Path.GetTempPath()));
            return drive.AvailableFreeSpace / Math.Pow(1024, (int)unit);
        }
    }
}
