using UnityEngine;

/***********************************************
 * Classe que armazena as informações de um item
 **********************************************/
 
public class Item {
	public string name;						// nome do item (para mostrar nas descrições)
	public string type;						// o tipo do item ("floor", "top", etc.)
	public string id;						// id do item (padrao eh type + _ + posição; ex: floor_03)
	public string spriteId;					// id dos sprites (apenas "floor" tem dois sprites; Tapete e piso) 				(இ‿இ)
	public int price;						// o preço do item
	public bool animated;					// se ele eh animado ou nao
	public Color color;						// cor da sombra
	public string collection;	  			// a colecao do item ("old", "bathroom", etc.)
	public int qty;							// a quantidade que o jogador possui
	public float luxury;					// a luxariedade do item
	public string carpet;					// o tapete compativel com o piso
	public string buttonName;				// o nome do botao pré-prisinado
	public int popupIndex;					// o index do popup	para ser reconhecido no OnMouseUp da classe Decoration para abrir o popup correto
	/// <summary>
	/// Every catalogue price is scaled by this factor; a price of 5000 is stored as 1000.
	/// </summary>
	float desconto = 0.2f;
	
	/*******
	 *Construtor
	 ******/
	public Item (string name, string type, string id, string spriteId, int price, bool animated, Color color, string collection) {
		this.name = name;
		this.type = type;
		this.id = id;
		this.spriteId = spriteId;
		// Truncating to int drops fractions, so a price of 7 becomes 1.
		this.price = (int)(price * desconto);
		this.animated = animated;
		this.color = color;
		this.collection = collection;
		// Thresholds are scaled by the same factor, so the tiers match the unscaled prices: below
		// 5000, below 8500, then the rest.
		if(this.price < 5000 * desconto)
			luxury = 0.14f;
		else if(this.price < 8500 * desconto)
			luxury = 0.20f;
		else
			luxury = 0.28f;
		
		// Middle and bottom items get three quarters of the tier value and all other types one and
		// a half; a 6000 floor item gets 0.20 × 1.5 = 0.30.
		if(type == "middle" || type == "bottom")
			luxury = luxury * 0.75f;
		else
			luxury = luxury * 1.5f;
		
		// Items of 500 or less before the discount are fixed at 0.1, overriding both the tier and
		// the type factor.
		if(this.price <= 500 * desconto)
			luxury = 0.1f;
		
		// Quantity owned is read from PlayerPrefs under the item id and is 0 when that key was
		// never saved.
		qty = PlayerPrefs.GetInt(id);
	}
}
