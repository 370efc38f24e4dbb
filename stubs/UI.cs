// Stand-in for the engine's UI widgets: plain state, nothing drawn.

namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class Dropdown : Component
{
    public readonly List<string> options = new();
    public string captionText;

    // Setting the value shows that option, as the engine's dropdown does.
    public int value { get; set { field = value; RefreshShownValue(); } }

    public void ClearOptions() => options.Clear();
    public void AddOptions(List<string> newOptions) => options.AddRange(newOptions);
    public void RefreshShownValue() => captionText = value < options.Count ? options[value] : null;
}
