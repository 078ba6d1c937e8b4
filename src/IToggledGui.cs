/// <summary>
/// A race control that the GUI can show, hide, enable and disable.
/// </summary>
public interface IToggledGui {
	void SetVisible(bool state);
	bool IsVisible();
	void SetEnable(bool state);
}
