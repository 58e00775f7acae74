using UnityEngine;

/// <summary>
/// Компонент с аргументом: присвоение Parameter сразу применяет его через ReadParameter.
/// </summary>
public class HasParameter : MonoBehaviour
{
    private IParameter _parameter;

    public IParameter Parameter
    {
        get { return _parameter; }
        set
        {
            _parameter = value;
            ReadParameter();
        }
    }

    protected virtual void ReadParameter()
    {
    }

    protected virtual void Awake()
    {
    }
}
