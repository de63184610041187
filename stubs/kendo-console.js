// Stand-in for the kendoConsole helper of Kendo UI's demos, which no registry serves:
// kendoConsole.log(message) writes each message as a line into the page's .console element.
var kendoConsole = {
    log: function (message) {
        $("<div/>").text(message).appendTo(".console");
    }
};
