#pragma warning disable 1591

namespace Plugins.RevisionAspects.Datasheet.Wpf.Properties {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Plugins.RevisionAspects.Datasheet.Wpf.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить файл.
        /// </summary>
        public static string ContextMenu_AddFile {
            get {
                return ResourceManager.GetString("ContextMenu_AddFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить.
        /// </summary>
        public static string ContextMenu_Delete {
            get {
                return ResourceManager.GetString("ContextMenu_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать….
        /// </summary>
        public static string ContextMenu_Edit {
            get {
                return ResourceManager.GetString("ContextMenu_Edit", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Открыть.
        /// </summary>
        public static string ContextMenu_Open {
            get {
                return ResourceManager.GetString("ContextMenu_Open", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить как….
        /// </summary>
        public static string ContextMenu_SaveAs {
            get {
                return ResourceManager.GetString("ContextMenu_SaveAs", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение.
        /// </summary>
        public static string Dialog_Caption {
            get {
                return ResourceManager.GetString("Dialog_Caption", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя: ~~~.
        /// </summary>
        public static string Dialog_DataSheetEdit_Name {
            get {
                return ResourceManager.GetString("Dialog_DataSheetEdit_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл `{name}’ версии {rev} отсутствует в загружаемом файле размещения {file} версии {rev}.
        ///Хотите добавить его в загружаемый файл размещения?.
        /// </summary>
        public static string Dialog_PromtText {
            get {
                return ResourceManager.GetString("Dialog_PromtText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер:.
        /// </summary>
        public static string Dialog_ServerName {
            get {
                return ResourceManager.GetString("Dialog_ServerName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ загружается….
        /// </summary>
        public static string DisplayText_Loading {
            get {
                return ResourceManager.GetString("DisplayText_Loading", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Download datasheet….
        /// </summary>
        public static string DisplayText_Uploading {
            get {
                return ResourceManager.GetString("DisplayText_Uploading", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось решить поле описания.
        /// </summary>
        public static string FailedDescription {
            get {
                return ResourceManager.GetString("FailedDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Все файлы(*.*)|*.*.
        /// </summary>
        public static string FileDialogFilter_AllFiles {
            get {
                return ResourceManager.GetString("FileDialogFilter_AllFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается создать папку во временном каталоге.
        /// </summary>
        public static string Message_CanNotCreateTempDirectory {
            get {
                return ResourceManager.GetString("Message_CanNotCreateTempDirectory", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти документацию по этому URL-адресу.
        /// </summary>
        public static string Message_CanNotFindDatasheetWithThisURL {
            get {
                return ResourceManager.GetString("Message_CanNotFindDatasheetWithThisURL", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается найти файл.
        /// </summary>
        public static string Message_CanNotFindFile {
            get {
                return ResourceManager.GetString("Message_CanNotFindFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка получения каталога файлов..
        /// </summary>
        public static string Message_CanNotGetCaсheDirectory {
            get {
                return ResourceManager.GetString("Message_CanNotGetCaсheDirectory", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось получить допустимые типы содержимого..
        /// </summary>
        public static string Message_CanNotGetContentTypes {
            get {
                return ResourceManager.GetString("Message_CanNotGetContentTypes", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось получить начальные жизненные состояния..
        /// </summary>
        public static string Message_CanNotGetInitialLifeCycleState {
            get {
                return ResourceManager.GetString("Message_CanNotGetInitialLifeCycleState", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось установить определение жизненного цикла..
        /// </summary>
        public static string Message_CanNotGetLifeCycleDefinition {
            get {
                return ResourceManager.GetString("Message_CanNotGetLifeCycleDefinition", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается получить схему нумерации ревизий.
        /// </summary>
        public static string Message_CanNotGetRevisionNamingScheme {
            get {
                return ResourceManager.GetString("Message_CanNotGetRevisionNamingScheme", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы уверены, что хотите удалить ‘{0}’ из проекта размещения?.
        /// </summary>
        public static string Message_ConfirmDelete {
            get {
                return ResourceManager.GetString("Message_ConfirmDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтверждение удаления.
        /// </summary>
        public static string Message_ConfirmDeleteCaption {
            get {
                return ResourceManager.GetString("Message_ConfirmDeleteCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация по документации недоступна. Выберите {0} с допустимой документацией..
        /// </summary>
        public static string Message_DatasheetInformationNotAvailable {
            get {
                return ResourceManager.GetString("Message_DatasheetInformationNotAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось реализовать документацию .
        /// </summary>
        public static string Message_DatasheetReleaseFailed {
            get {
                return ResourceManager.GetString("Message_DatasheetReleaseFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Обнаружена разница между целевой камерой и папкой компонентов!.
        /// </summary>
        public static string Message_DetectedDifferenceBetweenTargetVaultAndComponentFolder {
            get {
                return ResourceManager.GetString("Message_DetectedDifferenceBetweenTargetVaultAndComponentFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузить из {0}.
        /// </summary>
        public static string Message_DownloadingUrl {
            get {
                return ResourceManager.GetString("Message_DownloadingUrl", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка Выполнить GetEDMS_VaultFileCache.
        /// </summary>
        public static string Message_ErrorExecuteGetEDMS_VaultFileCache {
            get {
                return ResourceManager.GetString("Message_ErrorExecuteGetEDMS_VaultFileCache", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось создать новую папку..
        /// </summary>
        public static string Message_FailedToCreateNewFolder {
            get {
                return ResourceManager.GetString("Message_FailedToCreateNewFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ не доступен.
        /// </summary>
        public static string Message_NoDatasheet {
            get {
                return ResourceManager.GetString("Message_NoDatasheet", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Пожалуйста, подождите….
        /// </summary>
        public static string Message_PleaseWait {
            get {
                return ResourceManager.GetString("Message_PleaseWait", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Получение информации о документации о дополнении.
        /// </summary>
        public static string Message_RetrievingDatasheetInformation {
            get {
                return ResourceManager.GetString("Message_RetrievingDatasheetInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на При локальном размещении файла выполнение копирования файла источника {0} в хранилищ®е HDR {1} как файл размещения заменит имеющийся в хранилище файл и повысит его версию. {2} Вы уверены, что хотите продолжить?.
        /// </summary>
        public static string Message_SomeDatasheetsAvailable {
            get {
                return ResourceManager.GetString("Message_SomeDatasheetsAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти документацию с этим Url-адресом.
        ///Убедитесь, что ваш Url-адрес одного из следующих Форматов:
        ///1. Прямая ссылка на PDF-файл: 
        ///http://targetserver.com/IDS_DATASHEET.pdf 
        ///2. DigiKey: 
        ///http://www.datasheets.digikey.com/datasheets/toshiba/toshiba_storage/26421.pdf 
        ///3. Microchip.com: 
        ///http://ww1.microchip.com/downloads/en/DeviceDoc/17B_Manual_51553C.pdf 
        ///4. Mouser.com: 
        ///http://www2.mouser.com/datas [остаток строки не уместился]&quot;;.
        /// </summary>
        public static string Text_CannotFindDatasheetWithThisURLsMask {
            get {
                return ResourceManager.GetString("Text_CannotFindDatasheetWithThisURLsMask", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается получить камеру или ревизию для активного компонента!.
        /// </summary>
        public static string Text_CannotGetVaultOrRevision {
            get {
                return ResourceManager.GetString("Text_CannotGetVaultOrRevision", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось реализовать документацию .
        /// </summary>
        public static string Text_DatasheetReleaseFailed {
            get {
                return ResourceManager.GetString("Text_DatasheetReleaseFailed", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
