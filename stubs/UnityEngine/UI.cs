// Stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text;
}

public class Dropdown : MonoBehaviour
{
    public List<string> options = new();
    public DropdownEvent onValueChanged = new();
    int current;

    public int value
    {
        get => current;
        set
        {
            // No clamping to the options range here, unlike Unity's Dropdown.
            if (value != current)
                onValueChanged.Invoke(current = value);
        }
    }

    public void AddOptions(List<string> entries) => options.AddRange(entries);
}

public class DropdownEvent
{
    Action<int> listeners;
    public void AddListener(Action<int> call) => listeners += call;
    public void Invoke(int value) => listeners?.Invoke(value);
}
