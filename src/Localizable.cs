using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Client //Не изменять!
{
       /// <summary>
       /// Container only: it has no instance members and is used through lang and its static nested
       /// classes. To add a text, put a two-element array, Russian first and English second, into
       /// the nested class for the screen that shows it.
       /// </summary>
       public class Localizable
    {
        /// <summary>
        /// Language index shared by every array below: 0, the default, picks the Russian element
        /// and 1 the English one. This is a plain public static field with no range check. Any
        /// other value makes a lookup such as frmStart.QuickSearch[lang] throw
        /// IndexOutOfRangeException. Nothing in this class re-applies texts when the field changes.
        /// </summary>
        public static int lang = 0;
        /// <summary>
        /// Texts for the start screen: its title, links to recent documents and favorites, the
        /// quick-search box and its button, and entries for extended search, analytics, digest and
        /// new documents.
        /// </summary>
        public static class frmStart
        {
            /// <summary>
            /// Both elements are the same, so the title reads the same whichever language lang
            /// selects.
            /// </summary>
            public static String[] frmStartTitle = {"World Business Law","World Business Law"};
            public static String[] linkLastDocList = {"Последние просмотренные документы", "Recent Documents" };
            public static String[] Favorites = {"Избранное", "Favorites" };
            public static String[] QuickSearch = { "Быстрый поиск", "Quick Search" };
            /// <summary>
            /// Unlike LButtons.buttonOK, the Russian element here is the verb for "find" while the
            /// English element stays OK, so the two languages label this button differently.
            /// </summary>
            public static String[] buttonOK = { "Найти", "OK" };
            public static String[] ExtSearch = { "Форма поиска документов", "Extended Search" };
            public static String[] Analytics = { "Аналитика", "Analytics" };
            public static String[] Digest = { "Дайджест", "Digest" };
            public static String[] AddedDocs = { "Новые документы", "New Documents" };

        }
        /// <summary>
        /// Captions for common dialog buttons: add, clear, cancel, select, send query, OK and
        /// network settings. buttonOK holds the same text in both elements.
        /// </summary>
        public static class LButtons
        {
            public static String[] buttonAdd = { "Добавить", "Add" };
            public static String[] buttonClear = { "Очистить", "Clear" };
            public static String[] buttonCancel = { "Отмена", "Сancel" };
            public static String[] buttonSelect = { "Выбрать", "Select" };
            public static String[] buttonSend = { "Отправить запрос", "Send query" };
            public static String[] buttonOK = { "OK", "OK" };
            public static String[] buttonNetSettings = { "Настройка сети...", "Settings..." };
        }
        /// <summary>
        /// Main menu captions. The arrays run in groups: each group starts with a top-level caption
        /// (File, Edit, Document, Service, Window, Help) and is followed by the related item
        /// captions.
        /// </summary>
        public static class MenuItems
        {
            public static String[] Connect = { "Подключиться", "Connect" };
            public static String[] File = { "Файл", "File" };
            public static String[] Start = { "Стартовая страница", "Start" };
            public static String[] OpenFavorites = { "Открыть Избранное", "Open Favorites" };
            public static String[] OrganizeFavorites = { "Упорядочить Избранное", "Organize Favorites" };
            public static String[] Save = { "Сохранить", "Save" };
            public static String[] MailTo = { "Отправить по почте", "Mail to" };
            public static String[] CloseAll = { "Закрыть все окна", "Close all" };
            public static String[] PageSetup = { "Параметры страницы...", "Page Setup..." };
            public static String[] Preview = { "Предварительный просмотр", "Preview" };
            public static String[] Print = { "Печать...", "Print..." };
            public static String[] Exit = { "Выход", "Exit" };
            public static String[] Edit = { "Правка", "Edit" };
            public static String[] SelectAll = { "Выделить всё", "Select All" };
            public static String[] ClearSelection = { "Снять выделение", "Clear Selection" };
            public static String[] Copy = { "Копировать", "Copy" };
            public static String[] Find = { "Найти в документе...", "Find in the document..." };
            public static String[] Bookmarks = { "Закладки", "Bookmarks" };
            /// <summary>
            /// Comments and HideComments give the two captions of one show/hide choice for document
            /// comments.
            /// </summary>
            public static String[] Comments = { "Показать комментарии", "Show Comments" };
            public static String[] HideComments = { "Скрыть комментарии", "Hide Comments" };
            public static String[] Document = { "Документ", "Document" };
            public static String[] Favorites = { "Добавить в Избранное", "Add to Favorites" };
            public static String[] Properties = { "Реквизиты документа", "Document Properties" };
            public static String[] Links = { "Связи документа", "Document Links" };
            public static String[] Glossary = { "Глоссарий", "Glossary" };
            public static String[] Service = { "Сервис", "Service" };
            public static String[] Statistics = { "Статистика", "Statistics" };
            public static String[] Preferences = { "Настройка", "Preferences" };
            public static String[] Update = { "Проверить обновления", "Check for Updates" };
            public static String[] Settings = { "Настройки", "Settings" };
            public static String[] LangMenu = { "Язык", "Language" };
            /// <summary>
            /// LangRussian and LangEnglish each hold the same text in both elements. Each language
            /// choice therefore always appears under its own name and in its own script, whatever
            /// language is active.
            /// </summary>
            public static String[] LangRussian = { "Русский", "Русский" };
            public static String[] LangEnglish = { "English", "English" };
            /// <summary>
            /// The notice tells the user that a language change needs a restart before it takes
            /// effect.
            /// </summary>
            public static String[] MustRestart = { "Для вступления изменений в силу необходимо перезапустить программу.", "For the changes to take effect, you must restart the program." };
            public static String[] Window = { "Окно", "Window" };
            /// <summary>
            /// Cascade, Horizontal and Vertical are the window-arrangement choices listed after the
            /// Window caption.
            /// </summary>
            public static String[] Cascade = { "Каскадом", "Cascade" };
            public static String[] Horizontal = { "Горизонтально", "Horizontal" };
            public static String[] Vertical = { "Вертикально", "Vertical" };
            public static String[] Help = { "Помощь", "Help" };
            public static String[] Info = { "Справка", "Help Contents" };
            public static String[] Title = { "Пользовательская лицензия", "User License" };
            public static String[] Support = { "Служба поддержки", "Support" };
            public static String[] About = { "О программе", "About IXVEBEX" };
        }
        /// <summary>
        /// Texts for the main-window tool strip items: back and forward navigation, favorites,
        /// search, query history, dictionary and glossary.
        /// </summary>
        public static class MDIMainTooplStripItems
        {
            public static String[] tsbPrevious = { "Назад", "Previous" };
            public static String[] tsbNext = { "Вперёд", "Next" };
            public static String[] OpenFavorites = { "Открыть избранное", "Open Favorites" };
            public static String[] Search = { "Поиск документов", "Search" };
            public static String[] History = { "История запросов", "History" };
            public static String[] Dictionary = { "Словарь", "Dictionary" };
            public static String[] Glossary = { "Глоссарий", "Glossary" };
        }
        /// <summary>
        /// Texts for the tool strip items of a document window, including the two panes of the
        /// parallel original/translation view.
        /// </summary>
        public static class TooplStripItems
        {
            public static String[] AddToFavorites = { "Добавить в Избранное", "Add to Favorites" };
            public static String[] Copy = { "Копировать", "Copy" };
            public static String[] Find = { "Найти в документе", "Find in Document" };
            public static String[] Preview = { "Предварительные просмотр", "Preview" };
            public static String[] Print = { "Печать", "Print" };
            public static String[] Passport = { "Реквизиты документа, комментарии", "Document properties, comments" };
            public static String[] Links = { "Связи документа", "Document Links" };
            public static String[] Close = { "Закрыть", "Close" };
            /// <summary>
            /// The Russian CloseOrig and CloseTranslation collapse the original or translation
            /// window, while the English ones close the left or right panel. The English wording
            /// therefore ties the original to the left pane and the translation to the right.
            /// </summary>
            public static String[] CloseOrig = { "Свернуть окно оригинала", "Close left panel" };
            public static String[] CloseTranslation = { "Свернуть окно перевода", "Close right panel" };
            public static String[] TwoSides = { "Режим параллельного текста", "Two Sides" };
        }
        /// <summary>
        /// Context menu captions for document lists and document text, plus the question asked
        /// before a list entry is removed. Several entries come in on/off pairs:
        /// HighLightsOn/HighLightsOff, AddToControlList/RemoveFromControlList and
        /// SelectAll/ClearSelection.
        /// </summary>
        public static class ContextMenu
        {
            public static String[] Open = { "Открыть", "Open" };
            public static String[] CopyTitle = { "Копировать название документа", "Copy Document Title" };
            public static String[] AddToFavorites = { "Добавить в Избранное", "Add to Favorites" };
            public static String[] CopyPassport = { "Копировать реквизиты документа", "Copy Document Properties" };
            public static String[] Copy = { "Копировать", "Copy" };
            public static String[] FindInGlossary = { "Посмотреть в Глоссарии", "Find in Glossary" };
            public static String[] Delete = { "Удалить из списка", "Delete" };
            public static String[] OrganizeFavorites = { "Упорядочить Избранное", "Organize Favorites" };
            public static String[] WarningOnDelete = { "Вы уверены, что хотите удалить этот документ из списка?", "Are you sure you want to delete document?" };
            public static String[] Details = { "Подробнее...", "Details..." };
            /// <summary>
            /// Translation, Original and All name the translation, the original or the whole text
            /// as the target of a command.
            /// </summary>
            public static String[] Translation = { "Перевод", "Translate" };
            public static String[] Original = { "Оригинал", "Original" };
            public static String[] All = { "Полностью", "All" };
            public static String[] HighLightsOn = { "Включить подсветку ключевых слов", "Highlight keywords" };
            public static String[] HighLightsOff = { "Снять подсветку ключевых слов", "Unhighlight keywords" };
            public static String[] FindInText = { "Найти", "Find" };
            public static String[] SelectAll = { "Выделить всё", "Select All" };
            public static String[] ClearSelection = { "Снять выделение", "Clear Selection" };
            /// <summary>
            /// AddToControlList and RemoveFromControlList put a document on control or take it off.
            /// The notices in DocsOnControlMessages describe related documents that have become
            /// available for a document on control.
            /// </summary>
            public static String[] AddToControlList = { "Поставить на контроль", "Put on the control" };
            public static String[] RemoveFromControlList = { "Снять с контроля", "Remove from control" };
            public static String[] Accept = { "Принять все изменения", "Accept all changes" };
            public static String[] ShowChanges = { "Посмотреть изменения", "Show changes" };
        }
        /// <summary>
        /// Warning shown when a local reference file is damaged; the message is built from two
        /// halves around the file name.
        /// </summary>
        public static class Sprav
        {
            public static String[] WarningCaption = { "Внимание", "Warning" };
            /// <summary>
            /// The file name goes between ErrorMsgPart1 and ErrorMsgPart2: Part1 ends with a space
            /// and Part2 starts with one. With lang 1 and a name X, the joined text is "File
            /// directory X damaged." followed by a line break and the restart instruction.
            /// </summary>
            public static String[] ErrorMsgPart1 = { "Файл справочника ", "File directory " };
            public static String[] ErrorMsgPart2 = { " поврежден.\n\rДля его восстановления необходимо перезапустить программу.", " damaged.\n\rFor his recovery, you must restart the program." };
        }
        /// <summary>
        /// General message texts: the update check, a missing table of contents or missing links, a
        /// request error, the demo marker, the amendment notice, and Error and Warning captions.
        /// </summary>
        public static class Messages
        {
            public static String[] UpdatesTitle = { "Обновление", "Update" };
            /// <summary>
            /// UpdatesFound1 and UpdatesFound2 wrap the version that was found: part 1 ends with ":
            /// " and part 2 begins with ".". With lang 1 and version V, the text reads "A new
            /// version of the software was found: V." followed by the install question and the
            /// restart note on separate lines.
            /// </summary>
            public static String[] UpdatesFound1 = { "Внимание обнаружена новая версия программы: ", "A new version of the software was found: " };
            public static String[] UpdatesFound2 = { ".\r\n Установить сейчас?\r\n После установки потребуется повторный запуск программы.", ".\r\n Install now?.\r\n Restart will be necessary." };
            public static String[] UpdatesNotFound = { "Новая версия программы не обнаружена.", "No updates are available." };
            public static String[] NoTableOfContents = { "В настоящее время оглавление для данного документа отсутствует.", "No Table of Contents is available for the moment." };
            public static String[] NoLinks = { "В настоящее время связи для данного документа отсутствуют.", "No linked documents are available for the moment." };
            public static String[] RequestError = { "Произошла ошибка при обработке запроса. Пожалуйста, введите запрос повторно.", "An error occurred while processing the request. Please enter the query again." };
            public static String[] Demo = { "Демоверсия", "Demo version" };
            /// <summary>
            /// Ends with \r\n\n, so folder names appended after it start below a blank line.
            /// </summary>
            public static String[] Amendments = { "Уважаемый пользователь, были внесены изменения\r\nв документы, находящиеся в следующих папках:\r\n\n", "Dear user, changes were made to the documents in the following folders:\r\n\n" };
            public static String[] Error = { "Ошибка", "Error" };
            public static String[] Warning = { "Внимание", "Warning" };
        }
        /// <summary>
        /// Connectives for writing search terms into query text. OR is spelled out, while AND is a
        /// single space in both languages. With lang 1 and terms a and b, a + ORSpace + b gives "a
        /// OR b" and a + AND + b gives "a b".
        /// </summary>
        public static class Logic
        {
            /// <summary>
            /// OR and ORsmall hold the same values. ORSpace adds the spaces needed when the word
            /// sits between two terms.
            /// </summary>
            public static String[] OR = { "ИЛИ", "OR" };
            public static String[] ORsmall = { "ИЛИ", "OR" };
            public static String[] AND = { " ", " " };
            public static String[] ORSpace = { " ИЛИ ", " OR " };
        }
        /// <summary>
        /// Network and download error texts. Each MsgSave...Error entry names one list downloaded
        /// from the server, and that list name is the same in both languages.
        /// </summary>
        public static class NetMessage
        {
            public static String[] UserDisconect = { "Потеряно подключение к Интернету. Проверьте связь и попробуйте подключиться снова.", "Lost connection to the Internet. Check the connection and try to connect again." };
            public static String[] MsgProxy = { "Требуется аутентификация пользователя для прокси-сервера.", "Require user authentication for the proxy server." };
            public static String[] MsgConnectionFailed = { "Не удалось подключиться к серверу.", "Failed to connect to server." };
            public static String[] MsgSaveDocTypesItemsError = { "Ошибка при загрузке DocTypesItems с сервера.", "Error download DocTypesItems from Server." };
            public static String[] MsgSaveLangItemsError = { "Ошибка при загрузке LangItems с сервера.", "Error download LangItems from Server." };
            public static String[] MsgSaveOrgsItemsError = { "Ошибка при загрузке OrgsItems с сервера.", "Error download OrgsItems from Server." };
            public static String[] MsgSaveOrgsRegItemsError = { "Ошибка при загрузке OrgsRegItems с сервера.", "Error download OrgsRegItems from Server." };
            public static String[] MsgSavePartsItemsError = { "Ошибка при загрузке PartsItems с сервера.", "Error download PartsItems from Server." };
            public static String[] MsgSavePressItemsError = { "Ошибка при загрузке PressItems с сервера.", "Error download PressItems from Server." };
            public static String[] MsgSaveRazdelItemsError = { "Ошибка при загрузке RazdelItems с сервера.", "Error download RazdelItems from Server." };
            public static String[] MsgSaveStatusItemsError = { "Ошибка при загрузке StatusItems с сервера.", "Error download StatusItems from Server." };
            public static String[] MsgSaveWordsItemsError = { "Ошибка при загрузке WordsItems с сервера.", "Error download WordsItems from Server." };
            /// <summary>
            /// Tells the user that a damaged settings file is reset to default values after a
            /// restart.
            /// </summary>
            public static String[] MsgSetupFileFailure = { "Файл с параметрами был поврежден. Для его инициализации значениями по умолчанию необходимо перезапустить программу.", "Settings file was corrupted. To initialize the default values need to restart the program." };
        }
        /// <summary>
        /// Notices for a document on control, one pair per kind of related document: amending,
        /// repealing, new revision, interpreting, supplementing and related cases. In each pair the
        /// plain field holds the singular sentence and the P-suffixed field the plural. A count of
        /// exactly one fits the plain field (Amend for 1) and any larger count fits the P field
        /// (AmendP for 3).
        /// </summary>
        public static class DocsOnControlMessages
        {
            public static String[] Amend = { "Доступен документ, вносящий поправки в данный документ", "Amendment to this document is available" };
            public static String[] AmendP = { "Доступны документы, вносящие поправки в данный документ", "Amendments to this document are available" };

            public static String[] Repeal = { "Доступен документ, отменяющий данный документ", "Repealing document is available" };
            public static String[] RepealP = { "Доступны документы, отменяющие данный документ", "Repealing documents are available" };

            public static String[] Revise = { "Доступна новая редакция данного документа", "New revision of this document is available" };
            public static String[] ReviseP = { "Доступны новые редакции данного документа", "New revisions of this document are available" };

            public static String[] Interpret = { "Доступен документ, разъясняющий данный документ", "Interpreting document is available" };
            public static String[] InterpretP = { "Доступны документы, разъясняющие данный документ", "Interpreting documents are available" };

            public static String[] Addition = { "Доступен документ, содержащий дополнительную информацию о данном документе", "Supplementing document is available" };
            public static String[] AdditionP = { "Доступны документы, содержащие дополнительную информацию о данном документе", "Supplementing documents are available" };

            public static String[] Cases = { "Доступен прецедент, связанный с данным документом", "Related case is available" };
            public static String[] CasesP = { "Доступны прецеденты, связанные с данным документом", "Related cases are available" };
        }
        /// <summary>
        /// Two parenthesised captions for a grid filter: one meaning all values and one inviting a
        /// choice.
        /// </summary>
        public static class ELGridLoc
        {
            public static String[] All = { "(Все)", "(All)" };
            public static String[] Choice = { "(Выбор...)", "(Select...)" };
        }
        /// <summary>
        /// Assorted fragments: the rights-holder name and rights notice, a size unit, an OK label,
        /// and markers that tag a title as translation or original.
        /// </summary>
        public static class Miscellaneous
        {
            public static String[] RightHolder = {"АО «Нордлекс Медиа»", "JSC \"Nordlex Media\""};
            /// <summary>
            /// Begins with ". ", so it reads correctly only when appended right after a preceding
            /// fragment.
            /// </summary>
            public static String[] AllRightsReserved = {". АО «Нордлекс Медиа». Все права защищены.", ". JSC \"Nordlex Media\". All Rights Reserved."};
            /// <summary>
            /// The Russian unit has a space on both sides and the English one only before it, so
            /// text appended after the unit is spaced differently in each language.
            /// </summary>
            public static String[] Kb = {" кб ", " kb"};
            public static String[] OK = { "OK ", "OK" };
            /// <summary>
            /// AddInTransl and AddInOrig are placed after a title to mark it as translation or
            /// original. The Russian forms end with ": " to separate what follows; the English
            /// forms have no trailing separator.
            /// </summary>
            public static String[] AddInTransl = {" (пер.): ", " (trans.)"};
            public static String[] AddInOrig = {" (ориг.): ", " (orig.)"};
        }
        /// <summary>
        /// Labels for the login fields; each ends with a colon in both languages.
        /// </summary>
        public static class Login
        {
            public static String[] UserName = {"Имя пользователя:", "User Name:"};
            public static String[] Password = { "Пароль:", "Password:" };
        }
        /// <summary>
        /// Main window title, the exit confirmation, and three yes/no questions asking whether
        /// printing, copying or finding should use the translated text. Each Msg field pairs with
        /// the caption that follows it: MsgOnPrint with Print, MsgOnCopy with Copy, MsgOnFind with
        /// Find.
        /// </summary>
        public static class LMDIMain
        {
            public static String[] MDIMainTitle = {"World Business Law","World Business Law"};
            public static String[] MDIMainClosing = {"Вы действительно хотите выйти из программы?", "Are you sure you want to Exit?" };
            public static String[] MsgOnPrint = { "Хотите распечатать текст перевода документа?", "Print the text of the translation of the document?" };
            public static String[] Print = { "Печать", "Print" };
            public static String[] MsgOnCopy = { "Копировать текст перевода документа?", "Copy the text of a translation of a document?" };
            public static String[] Copy = { "Копирование", "Copy" };
            public static String[] MsgOnFind = { "Искать в тексте перевода документа?", "Find in the translated text of the document?" };
            public static String[] Find = { "Поиск", "Find" };
        }
        /// <summary>
        /// Texts for the extended search form. It carries its own connectives with the same values
        /// as Logic: ORSpace, ANDSpace as a single space, and ORNoSpace.
        /// </summary>
        public static class frmExtendedSearch
        {
            public static String[] Search = { "Поиск документов", "Search" };
            public static String[] DocName = { "Название документа", "Docement Title" };
            public static String[] Keywords = { "Ключевые слова", "Keywords" };
            public static String[] original = { "оригинал", "original" };
            public static String[] translation = { "перевод", "translation" };
            public static String[] ORSpace = { " ИЛИ ", " OR " };
            public static String[] ANDSpace = { " ", " " };
            public static String[] ORNoSpace = { "ИЛИ", "OR" };
            /// <summary>
            /// The suffix includes its leading space. Removing this exact string from a node text
            /// such as "Title (court practice)" with lang 1 leaves "Title" with no trailing space.
            /// </summary>
            public static String[] ToRemoveFromNodeText = {" (судебная практика)", " (court practice)"};
            /// <summary>
            /// DateFrom and DateTo frame a date range. With lang 1, DateFrom + A + DateTo + B gives
            /// "From A to B"; the spaces sit inside the fragments, so none are needed around A and
            /// B.
            /// </summary>
            public static String[] DateFrom = {"С ", "From "};
            public static String[] DateTo = { " по ", " to " };
        }
        /// <summary>
        /// Texts for document list windows: titles for recent, favorite, search-result, new and
        /// linked lists; the result counter; the sort and result-count controls; and the labels of
        /// the document properties block.
        /// </summary>
        public static class frmDocList
        {
            public static String[] RecentTitle = {"Последние просмотренные документы", "Recent Documents"};
            public static String[] FavoriteTitle = { "Избранные документы", "Favorites" };
            public static String[] SearchTitle = {"Результаты поиска: ", "Search Results"};
            public static String[] NewTitle = {"Новые документы в Системе", "Last Added Documents"};
            public static String[] LinkedDocs = { "Связи документа", "Linked Documents" };
            /// <summary>
            /// searchCount1 and searchCount2 frame two numbers. With lang 1, N = 250 and M = 100,
            /// searchCount1 + N + searchCount2 + M gives "Found documents: 250. Displaying: 100".
            /// </summary>
            public static String[] searchCount1 = {"Всего найдено документов: ", "Found documents: "};
            public static String[] searchCount2 = {". Отображено: ", ". Displaying: "};
            public static String[] Sort = {"Сортировка:", "Sort by:"};
            /// <summary>
            /// ShowResultCount1 and ShowResultCount2 have no leading or trailing spaces, so joined
            /// straight onto a count they would run into the number.
            /// </summary>
            public static String[] ShowResultCount1 = {"Показывать", "Show"};
            public static String[] ShowResultCount2 = { "найденных документов", "found documents" };
            public static String[] Properties = {"Реквизиты документа", "Document properties"};
            /// <summary>
            /// The property labels end with ": ", so the value can be appended directly: DocNumber
            /// + "12" with lang 1 gives "Document number: 12".
            /// </summary>
            public static String[] DocId = {"Код документа в Системе: ", "Document ID: "};
            public static String[] DocNumber = {"Номер документа: ", "Document number: "};
            /// <summary>
            /// Replaces a missing document number: the Russian abbreviation for "without number",
            /// or a dash in English. Inform.NoNumber holds the same pair.
            /// </summary>
            public static String[] NN = { "б/н", "-" };
            public static String[] DateAccept = {"Дата принятия документа: ", "Date of document: "};
            public static String[] DateEntry = { "Вступление документа в силу: ", "Entry into force: " };
            public static String[] DocType = {"Тип документа: ", "Document type: "};
            public static String[] Status = { "Статус документа: ", "Status: " };
            public static String[] Revision = {"Редакция: ", "Revision: "};
            public static String[] Part = {"Юрисдикция: ", "Jurisdiction: "};
            public static String[] Org = {"Принявшая организация: ", "Adopted by: "};
            public static String[] Publisher = {"Источник публикации: ", "Source of publication: "};
            public static String[] Regulator = { "Регулятор: ", "Regulator: " };
            public static String[] OName = {"Оригинальное название документа: ", "Original document title: "};
            public static String[] Name = {"Название документа: ", "Document title: "};
            public static String[] Id2 = {"Дата ввода в систему: ", "Recent: "};
            public static String[] RecentDate = {"Дата просмотра документа: ", "Recently viewed: "};
            public static String[] Thematics = {"Тематика: ", "Directory code: "};
            public static String[] Lang = { "Язык документа:", "Language:" };
            public static String[] Id1 = { "ID: ", "ID: " };
        }
        /// <summary>
        /// Texts for the document information window: the properties title and header, a date
        /// range, and the comments table with its Date, Comment and Source columns. NoComments is
        /// the text shown when there are no comments.
        /// </summary>
        public static class Inform
        {
            public static String[] DocPropertiesTitle = {"Свойства документа", "Document properties"};
            public static String[] DocPropertiesHeader = {"Реквизиты документа", "Document properties"};
            public static String[] From = {"c", "From"};
            public static String[] To = { "по", "To" };
            public static String[] Comments = {"Комментарии к документу", "Comments to the document"};
            public static String[] NoComments = {"В настоящее время комментарии к документу отсутствуют", "No Comments"};
            public static String[] Date = {"Дата", "Date"};
            public static String[] Comment = { "Комментарий", "Comment" };
            public static String[] Source = { "Источник", "Source" };
            public static String[] NoNumber = { "б/н", "-" };
        }
        /// <summary>
        /// Texts for the document viewer: its title, buttons, the messages shown when printing or
        /// copying is not allowed, find messages, and three status labels for documents not yet in
        /// force, repealed or lapsed.
        /// </summary>
        public static class frmDocView
        {
            public static String[] DocViewTitle = {"Просмотр документов", "Documents"};
            public static String[] bInform = {"Информация", "Information"};
            public static String[] Comments = { "Комментарии", "Comments" };
            public static String[] noPrint = { "Печать документов запрещена.", "Printing documents is forbidden." };
            public static String[] noCopy = { "Копирование документов запрещено.", "Copying is forbidden." };
            public static String[] TableOfContents = {"Оглавление", "Summary"};
            /// <summary>
            /// NotFoundMessage ends with a space so the searched text can follow it directly.
            /// EndDocumentMessage is a yes/no question about continuing the search from the start
            /// of the document.
            /// </summary>
            public static String[] NotFoundMessage = {"Следующий указанный текст не найден: ", "Text not found: "};
            public static String[] EndDocumentMessage = { "Достигнут конец документа. Продолжить поиск с начала?", "Reached the end of the document. Continue the search from the beginning?" };
            public static String[] NotInForce = { "Не вступил в силу", "Not yet in force" };
            public static String[] Repealed = { "Отменён", "Repealed" };
            public static String[] Lapsed = { "Утратил силу", "Outdated" };
        }
        /// <summary>
        /// Column headers for a table of changed links: the link type, the document title and a
        /// column for accepting a change.
        /// </summary>
        public static class frmUpdatedLinks
        {
            public static String[] Type = { "Тип связи", "Type" };
            public static String[] Name = { "Название документа", "Document title" };
            public static String[] Check = { "Принять изменение", "Accept changes" };
        }
        /// <summary>
        /// Texts for the document links view: headers for forward links, backward links and other
        /// parts, column headers, and one heading per link relation. The relations pair up as seen
        /// from each side: AmendBy/AmendmentTo, RepealedBy/Repeals, RevisedBy/PreviousRevision,
        /// ReferredToIn/RefersTo, InterpretedBy/Interprets and SupplementedBy/SupplementaryTo.
        /// </summary>
        public static class Links
        {
            public static String[] LinksHeader = {"Связи документа", "Related documents"};
            public static String[] LinksTo = {"Прямые ссылки", "Forward links"};
            public static String[] LinksFrom = {"Обратные ссылки", "Backward links"};
            public static String[] OtherParts = {"Другие части документа", "Parts"};
            public static String[] NoLinks = {"Ссылки отсутствуют", "No links"};
            public static String[] LinkType = {"Тип ссылки", "..."};
            public static String[] DocID = {"Код документа", "ID"};
            public static String[] DocNumber = {"Номер документа", "..."};
            public static String[] Date = {"Дата принятия", "..."};
            public static String[] DocType = {"Тип документа", "..."};
            public static String[] Jurisdiction = {"Юрисдикция", "..."};
            public static String[] Status = {"Статус", "..."};
            public static String[] Name = {"Название документа", "..."};
            public static String[] AmendBy = {"Изменён следующими документами", "Amended by"};
            public static String[] RepealedBy = { "Отменён следующими документами", "Repealed by" };
            public static String[] RevisedBy = { "Новая редакция дана в следующем документе", "Revised by" };
            public static String[] ReferredToIn = { "Упоминается в следующих документах", "Referred to in" };
            public static String[] InterpretedBy = { "Разъяснён в следующих документах", "Interpreted by" };
            public static String[] SupplementedBy = { "Дополнительная информация содержится в следующих документах", "Supplemented by" };
            public static String[] RelatedLegislation = { "Связанные документы", "Related documents" };
            public static String[] AmendmentTo = { "Изменяет следующие документы", "Amendment to" };
            public static String[] Repeals = { "Отменяет следующие документы", "Repeals" };
            public static String[] PreviousRevision = { "Старая редакция дана в следующем документе", "Previous Revision" };
            public static String[] RefersTo = { "Упоминает следующие документы", " Refers to" };
            public static String[] Interprets = { "Разъясняет следующие документы", "Interprets" };
            public static String[] SupplementaryTo = { "Содержит дополнительную информацию о следующих документах", "Contains supplementary information to" };
            public static String[] CourtPractice = {"Судебная практика", "Court practice"};
        }
        /// <summary>
        /// Texts for the date selection dialog: an exact date or a from-to period, with select,
        /// clear and cancel buttons.
        /// </summary>
        public static class frmDate
        {
            public static String[] Exactly = {"Точно:", "..."};
            public static String[] Period = {"Период:", "..."};
            public static String[] From = {"с", "..."};
            public static String[] To = { "по", "..." };
            public static String[] ButtonAdd = {"Выбрать", "Select"};
            public static String[] ButtonClear = {"Очистить", "Clear"};
            public static String[] ButtonCancel = {"Отменить", "Cancel"};
        }
        /// <summary>
        /// Analytics and digest captions, with the same values as the entries of the same names in
        /// frmStart.
        /// </summary>
        public static class frmAnalytics
        {
            public static String[] Analytics = { "Аналитика", "Analytics" };
            public static String[] Digest = { "Дайджест", "Digest" };
        }
        /// <summary>
        /// Window title for support; it has the same values as MenuItems.Support.
        /// </summary>
        public static class frmSupport
        {
            public static String[] Title = {"Служба поддержки", "Support"};
        }
        public static class frmAbout
        {
            public static String[] Title = {"О программе «IXVEBEX — World Business Law»", "About IXVEBEX — World Business Law"};
            public static String[] Text1 = {"IXVEBEX — World Business Law© для Windows", "IXVEBEX — World Business Law® for Windows"};
            public static String[] Text2 = {"Версия ", "Version"};
            /// <summary>
            /// This is the one value that is computed: it reads DateTime.Now.Year once, when the
            /// static fields of frmAbout are initialized, no later than the first access to one of
            /// them. The year then stays fixed for the rest of the process. If that first read
            /// happens in year Y, both entries show Y after the dash, followed by the rights
            /// holder.
            /// </summary>
            public static String[] Text3 = {"©2010—" + System.DateTime.Now.Year + " АО «Нордлекс Медиа»", "©2010—" + System.DateTime.Now.Year + " JSC \"Nordlex Media\""};
            public static String[] Text4 = { "Все права защищены.", "All rights reserved" };
            /// <summary>
            /// TextMain is joined from literal pieces that carry the spaces between them, so the
            /// joined sentence reads continuously in both languages.
            /// </summary>
            public static String[] TextMain = {"Правообладателем всех авторских и имущественных прав " + "на справочно-правовую систему «IXVEBEX — World Business Law», включая" + " права на электронную базу данных, программное обеспечение и русский перевод" + " является акционерное общество «Нордлекс Медиа».", "JSC \"Nordlex Media\" is the holder of all copyright and property rights " + "to the «IXVEBEX – World Business Law» legal information system, including " + "the rights to the electronic database, software and the Russian translation."};
            public static String[] Text5 = { "Программа  защищена  авторским  правом  и  международными соглашениями.", "All rights reserved" };
        }
        /// <summary>
        /// Texts for the add-to-favorites and organize-favorites dialog: the default folder name,
        /// two window titles, folder commands and confirmation questions.
        /// </summary>
        public static class frmAddToFavorite
        {
            /// <summary>
            /// Name of the root favorites folder; it uses the same words as frmStart.Favorites.
            /// </summary>
            public static String[] DefaultFolder = {"Избранное", "Favorites"};
            public static String[] Title1 = {"Добавить в Избранное", "Add to favorites"};
            public static String[] Title2 = { "Упорядочить Избранное", "Organize favorites" };
            public static String[] DeleteDocItem = {"Вы действительно хотите удалить этот документ?", "Are you sure you want to delete document?"};
            public static String[] DeleteFolderItem = { "Вы действительно хотите удалить папку и ее содержимое?", "Are you sure you want to delete folder?" };
            public static String[] Warning = {"Внимание", "Warning"};
            /// <summary>
            /// WarningOnAddPart1 and WarningOnAddPart2 wrap the document title. Part1 ends, and
            /// Part2 starts, with a line break and a blank line, so a title T stands on its own
            /// line between the two sentences.
            /// </summary>
            public static String[] WarningOnAddPart1 = { "Вы собираетесь добавить документ \r\n\n", "You are going to add a document \r\n\n" };
            public static String[] WarningOnAddPart2 = { "\r\n\nкоторый уже есть в этой папке. Продолжить?", "\r\n\nthat is already in this folder. Continue?" };
            public static String[] CreateFolder = {"Создать папку", "Create folder"};
            public static String[] AddFolder = {"Новая папка", "New folder"};
            public static String[] Rename = { "Переименовать", "Rename" };
            public static String[] Delete = { "Удалить", "Delete" };
            /// <summary>
            /// The Russian text ends with \r\n\n so a folder name can follow on its own line; the
            /// English text has no such ending.
            /// </summary>
            public static String[] WarningOnDeleteFolder1 = {"Вы действительно хотите " + "удалить эту папку и её содержимое?\r\n\n", "Are you sure you want to delete folder?"};
        }
        /// <summary>
        /// Texts for the find dialog: two titles for searching the translation or the original,
        /// buttons, the match-case and whole-word options, and the direction choices.
        /// </summary>
        public static class frmFindText
        {
            public static String[] Title1 = {"Искать в переводе", "Find in translation"};
            public static String[] Title2 = {"Искать в оригинале", "Find in original"};
            public static String[] Button1 = { "Найти далее", "Find next" };
            public static String[] Button2 = { "Отмена", "Cancel" };
            public static String[] Button3 = { "Выделять при чтении", "Highlight" };
            /// <summary>
            /// Button3_SelectAll and Button3_ClearSelection repeat the select-all and
            /// clear-selection captions used in ContextMenu and MenuItems.
            /// </summary>
            public static String[] Button3_SelectAll = { "Выделить всё", "Select All" };
            public static String[] Button3_ClearSelection = { "Снять выделение", "Clear Selection" };
            public static String[] Check1 = { "Учитывать регистр", "Match case" };
            public static String[] Check2 = { "Только целые слова", "Match whole word only" };
            public static String[] Find = { "Найти:", "Find:" };
            public static String[] Forward = { "Вперёд", "Next" };
            public static String[] Backwards = { "Назад", "Previous" };
        }
        /// <summary>
        /// Texts for the query history window: commands, column headers, confirmations, and age
        /// headings from Today through Earlier. NoRecords is the text for an empty list.
        /// </summary>
        public static class frmHistory
        {
            public static String[] Title = {"История запросов", "History"};
            public static String[] Remove = { "Удалить запрос", "Remove" };
            public static String[] ClearAll = { "Удалить всё", "Clear All" };
            public static String[] Show = { "Открыть запрос в Поиске", "Show in Extended Search" };
            public static String[] Send = {"Показать результат", ".."};
            public static String[] ShowResultInSameForm = { "Показать результат в том же окне", "Show the result in the same window" };
            public static String[] ShowResultInNewForm = { "Показать результат в новом окне", "Show the result in the new window" };
            public static String[] QueryName = { "Название запроса", "Query name" };
            public static String[] Date = { "Дата", "Date" };
            public static String[] TotalDocs = { "Найденных документов", "Documents Found" };
            public static String[] WarningMessageClearAll = {"Вы действительно хотите удалить весь список?", "Are you sure you want to delete all list?"};
            public static String[] WarningMessageRemove = { "Вы действительно хотите удалить запрос?", "Are you sure you want to delete query?" };
            public static String[] Today = { "Сегодня", "Today" };
            public static String[] Yesterday = { "Вчера", "Yesterday" };
            public static String[] ThisWeek = { "На этой неделе", "This Week" };
            public static String[] LastWeek = { "На прошлой неделе", "Last Week" };
            public static String[] ThisMonth = { "В этом месяце", "This Month" };
            public static String[] Earlier = { "Ранее", "Earlier" };
            public static String[] NoRecords = { "Нет запросов", "No Records" };
        }
        /// <summary>
        /// Labels for the license details table. The restriction names go under the Element header
        /// and their settings under the Value header, using the words in the nested Values class.
        /// </summary>
        public static class frmUserLicence
        {
            public static String[] AllowCopy = {"Копирование", "Coping"};
            public static String[] AllowPrint = {"Печать", "Printing"};
            public static String[] DateExpiration = {"Дата окончания действия лицензии", "The expiration date of the license"};
            public static String[] MaxOpenDocs = {"Максимальное количество открытых документов", "Max opened documents"};
            public static String[] MaxSessions = {"Максимальное количество одновременных подключений", "Max online connections"};
            public static String[] Restrictions = {"Ограничения", "Limitation"};
            public static String[] Jurisdictions = {"Разрешённые юрисдикции", "Allowed jurisdictions"};
            public static String[] Thematics = {"Разрешённые тематики", "Allowed directory codes"};
            public static String[] AllowAllOriginalParts = {"Показывать оригиналы документов для всех юрисдикций/тематик", "Show originals"};
            public static String[] Element = { "Элемент", "Property" };
            public static String[] Value = { "Значение", "Value" };
            /// <summary>
            /// Words for the Value column: yes and no, All, and Allowed and Not Allowed.
            /// </summary>
            public static class Values
            {
                public static String[] Yes = { "Да", "Yes" };
                public static String[] No = { "Нет", "No" };
                public static String[] All = { "Все", "All" };
                public static String[] Allowed = { "Разрешено", "Allowed" };
                public static String[] NotAllowed = { "Не разрешено", "Not Allowed" };
            }
        }
        /// <summary>
        /// Texts for the keyword dialog with basic and extended search tabs. The With1/All/Words,
        /// With1/Any/OfWords and With2/Exact fragments build the basic options as sentences. All
        /// and Any carry spaces on both sides, so With1 + All + Words gives "With all words" with
        /// lang 1.
        /// </summary>
        public static class frmAddKeyword
        {
            public static String[] Tab1 = {"Основной поиск", "Basic Search"};
            public static String[] Tab2 = { "Расширенный поиск", "Extanded Search" };
            public static String[] Header = {"Ключевые слова:", "Keywords:"};
            public static String[] InputKeyword = {"Найти документы:", "Input a new keyword"};
            public static String[] With1 = {"Со", "With"};
            public static String[] All = { " всеми ", " all " };
            public static String[] Words = {"словами", "words"};
            public static String[] Any = {" любым ", " any "};
            public static String[] OfWords = {"из слов", "words"};
            public static String[] With2 = {"С", "With"};
            public static String[] Exact = {" точной фразой", "exact phrase"};
            public static String[] Comments = {"Для задания сложных выражений используйте" + " вкладку «Расширенный поиск»", ""};
        }
        /// <summary>
        /// Progress window texts shown while reference lists load; the title is the same as in
        /// frmLoadDoc.
        /// </summary>
        public static class frmUpdateSprav
        {
            public static String[] Title = {"Загрузка", "Loading"};
            public static String[] Label = {"Загрузка справочников ...", "Directory loading ..."};
        }
        /// <summary>
        /// Progress window texts shown while a document loads.
        /// </summary>
        public static class frmLoadDoc
        {
            public static String[] Title = {"Загрузка", "Loading"};
            public static String[] Label = {"Загрузка документа ...", "Document loading ..."};
        }
        /// <summary>
        /// Texts for the network settings window: a proxy identification check box and labels for
        /// the login, password and domain fields.
        /// </summary>
        public static class frmNetConfig
        {
            public static String[] Title = {"Настройка сети", "Network configuration"};
            public static String[] CheckBox1 = {"Идентификация прокси-сервера:", "Proxy-server identification:"};
            public static String[] Label1 = {"Логин:", "Login:"};
            public static String[] Label2 = {"Пароль:", "Password:"};
            public static String[] Label3 = {"Домен:", "Domain:"};
        }
        /// <summary>
        /// Texts of the demo notice: a greeting, a statement that this is the demo version, the
        /// limit on document text, and where to buy the full system.
        /// </summary>
        public static class frmDemoInform
        {
            public static String[] Text1 = {"Уважаемый пользователь!", "Dear user!"};
            /// <summary>
            /// Text2 and Text4 contain \n\r inside the strings, so each one shows on several lines.
            /// </summary>
            public static String[] Text2 = {"Вы находитесь в демонстрационной версии \n\r" + " Справочно-правовой системы «IXVEBEX — World Business Law».", "You are in the demo version \n\rLegal information system «IXVEBEX — World Business Law»."};
            public static String[] Text3 = { "Тексты документов ограничены несколькими абзацами.", "The texts of the documents are restricted to a few paragraphs." };
            public static String[] Text4 = {"По вопросам приобретения полной системы \n\r" + " обращайтесь в ЗАО «Нордлекс Медиа» \n\r" + " или к дистрибьюторам.", "To purchase the full version system \n\r" + " please contact ZAO «Nordlex Media» \n\r" + " or distributors."};
        }
        /// <summary>
        /// Single entry for the glossary language filter, meaning no language restriction.
        /// </summary>
        public static class frmGlossary
        {
            public static String[] Languages = { "Все языки", "Any languages" };
        }

        /// <summary>
        /// Separate from frmUpdatedLinks above despite the similar name; it holds only the heading
        /// for recent updates.
        /// </summary>
        public static class frmUppdatedLinks
        {
            public static String[] Amendings = { "Последние изменения", "Last updates" };
        }
    }
}
