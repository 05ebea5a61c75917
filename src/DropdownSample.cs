/*
 * On button click, shows both dropdowns' selected indices in the label, or an error when the
 * placeholder dropdown's index is below zero.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour {

	[SerializeField]
	private TextMeshProUGUI text;

	[SerializeField]
	private TMP_Dropdown dropdownWithoutPlaceholder;

	[SerializeField]
	private TMP_Dropdown dropdownWithPlaceholder;

	public void OnButtonClick () {
		text.text = dropdownWithPlaceholder.value > -1 ?
			("Selected values:\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString()) :
				"Error: Please make a selection";
	}
}
