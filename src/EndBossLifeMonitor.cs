using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Adds nothing to NormalLifeMonitor.
/// </summary>
internal class EndBossLifeMonitor : NormalLifeMonitor
{
}
