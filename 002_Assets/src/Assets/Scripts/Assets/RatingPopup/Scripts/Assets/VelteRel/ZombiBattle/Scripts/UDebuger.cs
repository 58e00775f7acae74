using com.VelteRel.Debug;
using UnityEngine;

/// <summary>
/// Пишет отладочные сообщения моделей в лог Unity (на сервере боя — с id боя).
/// </summary>
public class UDebuger : IDebuger
{
    private readonly string _prefix;

    public UDebuger(string battleId = null)
    {
        _prefix = string.IsNullOrEmpty(battleId) ? string.Empty : "[" + battleId + "] ";
    }

    public void Log(string msg)
    {
        Debug.Log(_prefix + msg);
    }
}
