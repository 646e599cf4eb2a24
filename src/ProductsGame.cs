using System.Collections.Generic;
using UnityEngine;

public class ProductsGame : MonoBehaviour
{
	public static ProductsGame instance;

	public Sprite Mix_Vegi_Sprite;
	public Sprite Rice_S_Sprite;
	public Sprite SteakSprite;
	public Sprite bbqSauceSprite;
	public Sprite cakeSprite;
	public Sprite chinies_Rice_Salad_Sprite;
	public Sprite chinies_Rice_Sauce_Sprite;
	public Sprite chinies_Rice_Sprite;
	public Sprite dosa;
	public Sprite dosaSalad;
	public Sprite dosaSauce;
	public Sprite fishPlateSprite;
	public Sprite fishSprite;
	public Sprite fries_L_Sprite;
	public Sprite golGappy;
	public Sprite gulabJaman;
	public Sprite hummus;
	public Sprite jalaibi;
	public Sprite juiceSprite;
	public Sprite kabab;
	public Sprite kheer;
	public Sprite kitchupSprite;
	public Sprite lassiGlass;
	public Sprite mandiMeat;
	public Sprite mandiRice;
	public Sprite mandiSalad;
	public Sprite mandiSouce;
	public Sprite nan;
	public Sprite onion_Salad_Sprite;
	public Sprite pieSprite;
	public Sprite poori;
	public Sprite pooriBhaji;
	public Sprite pooriSalad;
	public Sprite pooriSauce;
	public Sprite pratha;
	public Sprite prathaSalad;
	public Sprite prathaSauce;
	public Sprite shashlikSprite;
	public Sprite shawarmaBread;
	public Sprite shawarmaFries;
	public Sprite shawarmaMeat;
	public Sprite shawarmaSouce;
	public Sprite sodaSprite;
	public Sprite sugerCaneJuiceGlass;

	public string cake_ID() { return "cake"; }
	public string coffee_ID() { return "coffee"; }
	public string glass_Lassi_ID() { return "glass_Lassi"; }
	public string glass_Soda_ID() { return "glass_Soda"; }
	public string glass_Suger_Can_ID() { return "glass_Suger_Can"; }
	public string golGappy_ID() { return "golGappy"; }
	public string hummus_ID() { return "hummus"; }
	public string nan_ID() { return "nan"; }
	public string pie_ID() { return "pie"; }
	public string chiniesRiceComboId(List<string> orderNames) { return ""; }
	public string dosaComboId(List<string> orderNames) { return ""; }
	public string fishComboId(List<string> orderNames) { return ""; }
	public string jalaibiComboId(List<string> orderNames) { return ""; }
	public string mandiComboId2(List<string> orderNames) { return ""; }
	public string pooriComboId(List<string> orderNames) { return ""; }
	public string prathaComboId(List<string> orderNames) { return ""; }
	public string shashlikComboId(List<string> orderNames) { return ""; }
	public string shawarmaComboId(List<string> orderNames) { return ""; }
	public string pattyComboId(List<string> orderNames) { return ""; }
	public List<string> getIngridientsList(string orderId) { return new List<string>(); }
	public Sprite getSprite(string ingredientId) { return null; }
	public void loadSprites() { }
}
