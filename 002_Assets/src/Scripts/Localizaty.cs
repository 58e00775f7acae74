using UnityEngine;

/// <summary>
/// Класс интеграции локализации с тексовым объектом.
/// </summary>
public class Localizaty : MonoBehaviour
{
    /// <summary>
    /// Ссылка на объект с текстом.
    /// </summary>
    public UILabel label;
	public UIInput input;
	public bool sprite;
    /// <summary>
    /// Номер строки в базе.
    /// </summary>
    public string code;
    /// <summary>
    /// Входные параметры в строку.
    /// </summary>
    public string[] value;
    void Start()
    {
		if(sprite)
		{
			UISprite s= GetComponent<UISprite>();
            s.spriteName  = LocalizationManager.Text(code);
		}else{
	        if (label == null)
	        {
	            label = GetComponent<UILabel>();
	        }
	        if (input != null)
	        {
	            input.defaultText = string.Format(LocalizationManager.Text(code), value);
	            input.label.trueTypeFont = LocalizationManager.FontMain;
	        }
	        if (label != null)
	        {
	            label.text = string.Format(LocalizationManager.Text(code), value);
	            label.trueTypeFont = LocalizationManager.FontMain;
	        }
	        else
	        {
	            Debug.LogError("UILabel not find in " + this.gameObject.name);
	            return;
	        }
		}
    }
}
