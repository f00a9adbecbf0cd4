using System.Runtime.InteropServices;

// Program.StartUp names its single-instance mutex by this GUID.
[assembly: Guid("575dfdd9-fe01-4461-a6e9-f5141644804e")]
