// Client script the pages call: row selection in grids, the month/day pickers of New-Schedule,
// the password box that Manage Scopes' "Change" opens,
// and the modal window (an iframe over the page) that dialog pages open in.

// Marks a grid row as the selected one and checks its check box; the other rows are cleared.
function selectRow(row) {
    var rows = row.parentNode.rows;
    for (var i = 0; i < rows.length; i++) {
        var box = rows[i].querySelector("input[type=checkbox]");
        if (box) box.checked = rows[i] === row;
        rows[i].className = rows[i] === row ? "selected" : "";
    }
}

// Adds text to, or removes it from, the comma separated list in the text box.
function setMonths(text, checked, textBoxClientId) {
    var box = document.getElementById(textBoxClientId);
    var items = box.value.split(",").map(function (s) { return s.trim(); }).filter(function (s) { return s !== ""; });
    var at = items.indexOf(text);
    if (checked && at < 0) items.push(text);
    if (!checked && at >= 0) items.splice(at, 1);
    box.value = items.join(", ");
}

// Enables the password box of a table cell while the cell's check box ("Change") is ticked; element is any element of the cell.
function enablePassword(element) {
    var cell = element.parentNode;
    var box = cell.querySelector("input[type=checkbox]");
    if (box) cell.querySelector("input[type=password]").disabled = !box.checked;
}

// Opens url in a modal window over this page.
function fnOpenModal(url) {
    fnCloseModal();
    var back = document.createElement("div");
    back.id = "modalWindow";
    back.className = "modalBackground";
    var frame = document.createElement("iframe");
    frame.className = "modalFrame";
    frame.src = url;
    back.appendChild(frame);
    document.body.appendChild(back);
}

function fnCloseModal() {
    var back = document.getElementById("modalWindow");
    if (back) back.parentNode.removeChild(back);
}

// Closes the modal window this page is shown in (or the browser window it was opened in).
function closeWindow() {
    if (window.parent && window.parent !== window && window.parent.fnCloseModal)
        window.parent.fnCloseModal();
    else
        window.close();
}
