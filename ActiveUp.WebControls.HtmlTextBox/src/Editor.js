// The browser side of the Editor control: its tools act on the editable area, whose HTML is kept in the posted field.
function htb_keep(area)
{
	var selection = window.getSelection();
	if (selection.rangeCount)
		area.htbRange = selection.getRangeAt(0);
}

function htb_save(area)
{
	document.getElementById(area.id + '_Text').value = area.innerHTML;
}

function htb_exec(id, command, value)
{
	var area = document.getElementById(id), selection = window.getSelection();
	area.focus();
	if (area.htbRange)
	{
		selection.removeAllRanges();
		selection.addRange(area.htbRange);
	}
	document.execCommand(command, false, value);
	htb_keep(area);
	htb_save(area);
}

function htb_choose(id, command, list)
{
	if (list.value)
		htb_exec(id, command, list.value);
	list.selectedIndex = 0;
}

function htb_tool(id, tool)
{
	var commands = { OrderedList: 'insertOrderedList', UnorderedList: 'insertUnorderedList', Rule: 'insertHorizontalRule', Email: 'createLink', Table: 'insertHTML', DateValue: 'insertText' };
	var value = '';
	switch (tool)
	{
		case 'ForeColor':
		case 'BackColor':
			if (!(value = prompt('Colour (a name or #rrggbb):', '')))
				return;
			break;
		case 'CreateLink':
			if (!(value = prompt('URL:', 'http://')))
				return;
			break;
		case 'Email':
			if (!(value = prompt('E-mail address:', '')))
				return;
			value = 'mailto:' + value;
			break;
		case 'Table':
			var rows = parseInt(prompt('Rows:', '2')), columns = parseInt(prompt('Columns:', '2'));
			if (!(rows > 0 && columns > 0))
				return;
			value = '<table border="1">' + new Array(rows + 1).join('<tr>' + new Array(columns + 1).join('<td>&nbsp;</td>') + '</tr>') + '</table>';
			break;
		case 'DateValue':
			value = new Date().toLocaleDateString();
			break;
	}
	htb_exec(id, commands[tool] || tool, value);
}
