using UnityEngine;

/***********************************************
 * Classe que controla cada botão da loja
 **********************************************/

public class ItemButton : MonoBehaviour {
	public string id;					// o id do botao
	public UILabel labelPrice;			// a label do preco do botao
	public UILabel labelQty;			// a label da quantidade do botao
	public int qtyValue;				// a quantidade que o jogador possui
	public GameObject price;			// o objeto da label de preco
	public GameObject qty;				// o objeto da label de quantidade
	public GameObject equiped;			// o objeto da label de equipado
	public bool isEquiped;				// se o button esta equipado ou nao
	public Item item;					// a classe item que possui as especificações desse botao
	
	/******
	 *initiliaze 
	 *pega todas as referencias necessarias (para nao ter ser chamado a cada frame quando usados)
	 *****/
	public void Initiliaze() {
		// These paths must exist under the button; a missing child makes FindChild return null and
		// the next call throws.
		labelPrice = transform.FindChild("Price/Label").GetComponent<UILabel>();
		labelQty = transform.FindChild("Qty/Label").GetComponent<UILabel>();
		price = transform.FindChild("Price").gameObject;
		qty = transform.FindChild("Qty").gameObject;
		equiped = transform.FindChild("Equiped").gameObject;
	}
	
	/******
	 *SetQty
	 *recebe a quantidade do botao e atualiza a label, se a qty eh maior que 0 troca para a label de quantidade (modo selecao)
	 *se for menor ou igual a 0 mostra a label de preco (modo compra)
	 *****/
	public void SetQty(int itemQty) {
		// Quantity above 0 shows the count (select mode); 0 or less shows the price (buy mode).
		labelQty.text = "x" + itemQty.ToString();
		qtyValue = itemQty;
		
		if(itemQty > 0)
		{
			price.SetActive(false);
			qty.SetActive(true);
		}
		else
		{
			qty.SetActive(false);
			price.SetActive(true);
		}
	}
	
	/********
	 *Equiped
	 *esconde a label de preco ou quantidade dependendo do modo e mostra a de equipado
	 ********/
	public void Equiped(bool state) {
		// Only one button should stay equipped, so the manager records this button as the latest
		// one equipped.
		if(state)
		{
			qty.SetActive(false);
			price.SetActive(false);
			
			equiped.SetActive(true);
			
			isEquiped = true;
			
			GuiManager.Instance.lastEquipedItem = this;
		}
		else
		{
			// Unequipping returns to the same count-or-price choice that SetQty makes, based on
			// the last stored quantity.
			if(qtyValue > 0)
			{
				price.SetActive(false);
				qty.SetActive(true);
			}
			else
			{
				qty.SetActive(false);
				price.SetActive(true);
			}
			equiped.SetActive(false);
			isEquiped = false;
		}
	}
}
