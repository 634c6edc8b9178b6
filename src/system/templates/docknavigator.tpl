<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8">
<title>{lbl_ZZCORP_TITLE}</title>
<script>
var oApps = [];
{{Navigator_Data}}
function WinNavigate(id, url, title)
{
	window.open(url, id);
}
</script>
</head>
<body>
<script>
oApps.forEach(function (oApp)
{
	var a = document.createElement("a");
	a.href = oApp.Url || "#";
	if (oApp.Click) { a.onclick = function () { eval(oApp.Click); return false; }; }
	var img = document.createElement("img");
	img.src = "images/" + oApp.Icon;
	a.appendChild(img);
	a.appendChild(document.createTextNode(oApp.Description));
	document.body.appendChild(a);
	document.body.appendChild(document.createElement("br"));
});
</script>
</body>
</html>
