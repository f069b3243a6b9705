/*
 * Looks up UI strings and sprites per language from in-memory tables that the static constructor
 * fills once. GetTextValue works out the language from the device's system language on every call,
 * stores it in activeLanguage, and returns the string upper-cased. GetSpriteValue reads
 * activeLanguage as last stored, so its language depends on an earlier GetTextValue call.
 * GetTextValueForLanguage takes the language as an argument and leaves activeLanguage alone. Every
 * failed lookup is caught, logged and turned into an empty string or null rather than thrown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Languages that have their own table. Each member needs an entry in both _localizedTexts and
/// _localizedSprites, or every lookup in that language falls through to the empty result.
/// </summary>
public enum Language
{
    /// <summary>
    /// ENGLISH is the first member, value 0, so it is the default of activeLanguage until
    /// GetTextValue assigns it. It is also the fallback for system languages with no case of their
    /// own.
    /// </summary>
    ENGLISH,
    RUSSIAN,
    PORTUGUESE,
    SPANISH,
    FRENCH,
    INDONESIAN,
    GERMAN,
    ITALIAN,
    /// <summary>
    /// A new member is only picked up from the device setting if GetTextValue gains a case for the
    /// matching SystemLanguage; GetTextValueForLanguage can still request it directly.
    /// </summary>
    POLISH
}

/// <summary>
/// All members are static, so the class holds no per-instance state and every caller shares the
/// same tables for the app's lifetime.
/// </summary>
public class Localizator
{
    /// <summary>
    /// The outer key is the language and the inner key is the text key, such as "NoSS". A lookup
    /// needs both levels to hit, so a new key must be added to every language's table or that
    /// language returns an empty string for it.
    /// </summary>
    private static Dictionary<Language, Dictionary<string, string>> _localizedTexts;
    /// <summary>
    /// Same shape as _localizedTexts but holding sprites. The constructor creates every inner table
    /// empty, so GetSpriteValue finds no key in any language.
    /// </summary>
    private static Dictionary<Language, Dictionary<string, Sprite>> _localizedSprites;
    /// <summary>
    /// Public and static, so other scripts can assign it, but the next GetTextValue call overwrites
    /// that value with the system-language mapping; GetSpriteValue reads it.
    /// </summary>
    public static Language activeLanguage;
    /// <summary>
    /// Returns the text for key in the system language, upper-cased. The language is detected again
    /// on each call, so a change of device language takes effect on the next lookup without any
    /// reset.
    /// </summary>
    public static string GetTextValue(string key)
    {
        // Maps Unity's SystemLanguage to the Language enum with one case per supported language;
        // for example SystemLanguage.German sets GERMAN.
        switch (Application.systemLanguage)
        {
            // The order of the cases has no effect, because each SystemLanguage value matches at
            // most one case.
            case SystemLanguage.Russian:
                activeLanguage = Language.RUSSIAN;
                break;
            // English is listed explicitly even though the default branch gives the same result.
            case SystemLanguage.English:
                activeLanguage = Language.ENGLISH;
                break;
            case SystemLanguage.Portuguese:
                activeLanguage = Language.PORTUGUESE;
                break;
            case SystemLanguage.Spanish:
                activeLanguage = Language.SPANISH;
                break;
            case SystemLanguage.French:
                activeLanguage = Language.FRENCH;
                break;
            case SystemLanguage.Indonesian:
                activeLanguage = Language.INDONESIAN;
                break;
            case SystemLanguage.German:
                activeLanguage = Language.GERMAN;
                break;
            case SystemLanguage.Italian:
                activeLanguage = Language.ITALIAN;
                break;
            case SystemLanguage.Polish:
                activeLanguage = Language.POLISH;
                break;
            // Any other system language, including SystemLanguage.Unknown, falls back to ENGLISH;
            // for example a device set to Japanese gets the English table.
            default:
                activeLanguage = Language.ENGLISH;
                break;
        }
        // Starting from the empty string means a failed lookup returns "" instead of null, so the
        // ToUpper call below always gets a string.
        string returnValue = string.Empty;
        try
        {
            // Indexing throws KeyNotFoundException if either the language or the key is absent,
            // and ArgumentNullException if key is null. Both land in the catch below and leave
            // returnValue empty.
            returnValue = _localizedTexts[activeLanguage][key];
        }
        catch (System.Exception ex)
        {
            // Only the stack trace is logged, not the exception message, so the log line does not
            // show which key or language was missing.
            Debug.Log(ex.StackTrace);
        }
        // Upper-casing uses the current culture; for example "Close App" becomes "CLOSE APP", and
        // the empty fallback stays empty. Callers that need the stored casing use
        // GetTextValueForLanguage.
        return returnValue.ToUpper();
    }

    /// <summary>
    /// Looks up key in the given language instead of the system one and never touches
    /// activeLanguage. Failures are handled the same way as in GetTextValue.
    /// </summary>
    public static string GetTextValueForLanguage(string key, Language language)
    {
        string returnValue = string.Empty;
        try
        {
            returnValue = _localizedTexts[language][key];
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.StackTrace);
        }
        // The string is returned with its stored casing, unlike GetTextValue; for example ENGLISH
        // with "BtnOn" gives "On" here but "ON" there.
        return returnValue;
    }

    /// <summary>
    /// Uses activeLanguage as it stands: the language detected by the last GetTextValue call, or
    /// ENGLISH if none has run yet.
    /// </summary>
    public static Sprite GetSpriteValue(string key)
    {
        try
        {
            // Every inner sprite table is empty, so this indexer throws for any key and the
            // method, as filled here, returns null each time.
            return _localizedSprites[activeLanguage][key];
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.StackTrace);
            // A missing sprite gives callers null, not an exception, so they must check the result
            // before using it.
            return null;
        }
    }

    /// <summary>
    /// The static constructor runs once, before the first access to any static member, so both
    /// tables exist before the first lookup and are never rebuilt.
    /// </summary>
    static Localizator()
    {
        // One inner table per Language member, each using the same keys. The order of entries has
        // no effect because lookup is by key. A duplicate key inside one initializer makes Add
        // throw ArgumentException while the constructor runs, which surfaces as
        // TypeInitializationException on the first use of the class.
        _localizedTexts = new Dictionary<Language, Dictionary<string, string>>()
        {
            {
                Language.RUSSIAN,
                new Dictionary<string, string>
                {
                    {"5sec", "5 сек предел"},
                    {"BtnAct", "Включено"},
                    {"BtnInact", "Выключено"},
                    {"BtnSounds", "Звуки"},
                    {"Sound", "Звук"},
                    {"BtnVolume", "Громкость"},
                    {"AutoCh", "Авто изменение "},
                    {"BtnOn", "Вкл"},
                    {"BtnOff", "Выкл"},
                    {"BtnVibro", "Вибро"},
                    {"Vibration", "Вибрация"},
                    {"NoVibr", "Без Вибрации"},
                    {"RateScr", "Есть крутые идеи? Знаешь как улучшить наше приложение?"},
                    {"RateScr2", "Дай нам знать в комментариях"},
                    {"EntText", "Введи текст…"},
                    {"BtnSend", "Отправить"},
                    {"ThxScr", "Спасибо!"},
                    {"AdsScr", "Посмотреть рекламу для открытия контента?"},
                    {"BtnYes", "Да"},
                    {"BtnNo", "Нет"},
                    {"LoadScr", "Загрузка"},
                    {"Privacy", "Я прочитал и согласен с условиями использования и политикой конфиденциальности"},
                    {"ReadPP", "Прочесть политику конфиденциальности"},
                    {"Acc", "Принять"},
                    {"YourM", "Ваша мелодия"},
                    {"ChangeM", "Изменить мелодию"},
                    {"ClsAp", "Закрыть"},
                    {"ShowBtn", "Показать больше"},
                    {"Status", "Состояние"},
                    {"NoSS", "Мелодия не выбрана"},
                    {"Minimize", "Свернуть"}
                }
            },
            {
                Language.ENGLISH,
                new Dictionary<string, string>
                {
                    {"5sec", "5 sec limit"},
                    {"BtnAct", "Active"},
                    {"BtnInact", "Inactive"},
                    {"BtnSounds", "Sounds"},
                    {"Sound", "Sound"},
                    {"BtnVolume", "Volume"},
                    {"AutoCh", "Auto change "},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "Vibration"},
                    {"NoVibr", "No Vibration"},
                    {"RateScr", "Have cool ideas? Know how to make our app better?"},
                    {"RateScr2", "Let us know in the comments"},
                    {"EntText", "Enter text…"},
                    {"BtnSend", "Send"},
                    {"ThxScr", "Thanks!"},
                    {"AdsScr", "Watch ADS to open content?"},
                    {"BtnYes", "Yes"},
                    {"BtnNo", "No"},
                    {"LoadScr", "Loading"},
                    {"Privacy", "I have read and agree with terms of use and privacy policy"},
                    {"ReadPP", "Read privacy policy"},
                    {"Acc", "Accept"},
                    {"YourM", "Your melody"},
                    {"ChangeM", "Change melody"},
                    {"ClsAp", "Close App"},
                    {"ShowBtn", "Show more"},
                    {"Status", "Status"},
                    {"NoSS", "No sound selected"},
                    {"Minimize", "Hide App"}
                }
            },
            {
                Language.PORTUGUESE,
                new Dictionary<string, string>
                {
                    {"5sec", "Limite de 5 seg"},
                    {"BtnAct", "Ativo"},
                    {"BtnInact", "Inativo"},
                    {"BtnSounds", "Sons"},
                    {"Sound", "Som"},
                    {"BtnVolume", "Volume"},
                    {"AutoCh", "Mudança Auto"},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "vibração"},
                    {"NoVibr", "Sem vibração"},
                    {"RateScr", "Tem ideias legais? Sabe como melhorar nosso aplicativo?"},
                    {"RateScr2", "Deixe-nos saber nos comentários"},
                    {"EntText", "Digite o texto…"},
                    {"BtnSend", "Enviar"},
                    {"ThxScr", "Obrigado!"},
                    {"AdsScr", "Assista ADS para abrir conteúdo?"},
                    {"BtnYes", "Sim"},
                    {"BtnNo", "Não"},
                    {"LoadScr", "Carregando"},
                    {"Privacy", "Li e concordo com os termos de uso e política de privacidade"},
                    {"ReadPP", "Leia a política de privacidade"},
                    {"Acc", "Aceitar"},
                    {"YourM", "Sua melodia"},
                    {"ChangeM", "Mude a melodia"},
                    {"ClsAp", "Fechar App"},
                    {"ShowBtn", "Mostre mais"},
                    {"Status", "Status"},
                    {"NoSS", "Nenhum som selecionado"},
                    {"Minimize", "Ocultar App"}
                }
            },
            {
                Language.SPANISH,
                new Dictionary<string, string>
                {
                    {"5sec", "límite de 5 seg"},
                    {"BtnAct", "Activo"},
                    {"BtnInact", "Inactivo"},
                    {"BtnSounds", "Sonidos"},
                    {"Sound", "Sonar"},
                    {"BtnVolume", "Volumen"},
                    {"AutoCh", "Cambio automático"},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "vibración"},
                    {"NoVibr", "Sin vibración"},
                    {"RateScr", "¿Tienes ideas geniales? ¿Sabes cómo mejorar nuestra aplicación?"},
                    {"RateScr2", "Háganos saber en los comentarios"},
                    {"EntText", "Ingrese texto…"},
                    {"BtnSend", "Enviar"},
                    {"ThxScr", "¡Gracias!"},
                    {"AdsScr", "¿Mira ADS para abrir contenido?"},
                    {"BtnYes", "Sí"},
                    {"BtnNo", "No"},
                    {"LoadScr", "Cargando"},
                    {"Privacy", "He leído y acepto los términos de uso y la política de privacidad"},
                    {"ReadPP", "Lea la política de privacidad"},
                    {"Acc", "Aceptar"},
                    {"YourM", "Tu melodía"},
                    {"ChangeM", "Cambiar melodía"},
                    {"ClsAp", "Cerrar app"},
                    {"ShowBtn", "Mostrar más"},
                    {"Status", "Estado"},
                    {"NoSS", "No se seleccionó sonido"},
                    {"Minimize", "Esconder App"}
                }
            },
            {
                Language.FRENCH,
                new Dictionary<string, string>
                {
                    {"5sec", "limite de 5 sec"},
                    {"BtnAct", "Actif"},
                    {"BtnInact", "Inactif"},
                    {"BtnSounds", "Des sons"},
                    {"Sound", "Du son"},
                    {"BtnVolume", "Le volume"},
                    {"AutoCh", "Changement automatique"},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "vibration"},
                    {"NoVibr", "Pas de vibration"},
                    {"RateScr", "Vous avez des idées sympas? Savoir comment faire notre application mieux?"},
                    {"RateScr2", "Faites le nous savoir dans les commentaires"},
                    {"EntText", "Entrez du texte…"},
                    {"BtnSend", "Envoyer"},
                    {"ThxScr", "Merci!"},
                    {"AdsScr", "Regarder ADS pour ouvrir le contenu?"},
                    {"BtnYes", "Oui"},
                    {"BtnNo", "Non"},
                    {"LoadScr", "Chargement"},
                    {"Privacy", "J'ai lu et accepté les conditions d'utilisation et la politique de confidentialité"},
                    {"ReadPP", "Lire la politique de confidentialité"},
                    {"Acc", "Acceptez"},
                    {"YourM", "Votre mélodie"},
                    {"ChangeM", "Changer de mélodie"},
                    {"ClsAp", "Fermer App"},
                    {"ShowBtn", "Montre plus"},
                    {"Status", "Statut"},
                    {"NoSS", "Aucun son sélectionné"},
                    {"Minimize", "Masquer App"}
                }
            },
            {
                Language.INDONESIAN,
                new Dictionary<string, string>
                {
                    {"5sec", "Batas 5 detik"},
                    {"BtnAct", "Aktif"},
                    {"BtnInact", "Tidak aktif"},
                    {"BtnSounds", "Suara"},
                    {"Sound", "Suara"},
                    {"BtnVolume", "Volume"},
                    {"AutoCh", "Perubahan Otomatis"},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "getaran"},
                    {"NoVibr", "Tidak ada getaran"},
                    {"RateScr", "Punya ide keren? Tahu bagaimana membuat aplikasi kami lebih baik?"},
                    {"RateScr2", "Beri tahu kami di komentar"},
                    {"EntText", "Masukkan teks…"},
                    {"BtnSend", "Kirim"},
                    {"ThxScr", "Terima kasih!"},
                    {"AdsScr", "Tonton ADS untuk membuka konten?"},
                    {"BtnYes", "Ya"},
                    {"BtnNo", "Tidak"},
                    {"LoadScr", "Pemuatan"},
                    {"Privacy", "Saya telah membaca dan menyetujui ketentuan penggunaan dan kebijakan privasi"},
                    {"ReadPP", "Baca kebijakan privasi"},
                    {"Acc", "Menerima"},
                    {"YourM", "Melodi Anda"},
                    {"ChangeM", "Ubah melodi"},
                    {"ClsAp", "Tutup App"},
                    {"ShowBtn", "Tampilkan lainnya"},
                    {"Status", "Status"},
                    {"NoSS", "Tidak ada suara yang dipilih"},
                    {"Minimize", "Sembunyikan App"}
                }
            },
            {
                Language.GERMAN,
                new Dictionary<string, string>
                {
                    {"5sec", "5 sec Grenze"},
                    {"BtnAct", "Aktiv"},
                    {"BtnInact", "Inaktiv"},
                    {"BtnSounds", "Klingt"},
                    {"Sound", "Klingen"},
                    {"BtnVolume", "Volumen"},
                    {"AutoCh", "Automatische Änderung"},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "Vibration"},
                    {"NoVibr", "Keine Vibration"},
                    {"RateScr", "Hast du coole Ideen? Wissen, wie unsere App besser zu machen?"},
                    {"RateScr2", "Lassen Sie es uns in den Kommentaren wissen"},
                    {"EntText", "Text eingeben…"},
                    {"BtnSend", "Senden"},
                    {"ThxScr", "Danke!"},
                    {"AdsScr", "Anzeigen ansehen, um Inhalte zu öffnen?"},
                    {"BtnYes", "Ja"},
                    {"BtnNo", "Nein"},
                    {"LoadScr", "Wird geladen"},
                    {"Privacy", "Ich habe die Nutzungsbedingungen und Datenschutzerklärung gelesen und akzeptiere sie"},
                    {"ReadPP", "Lesen Sie die Datenschutzerklärung"},
                    {"Acc", "Akzeptieren"},
                    {"YourM", "Deine Melodie"},
                    {"ChangeM", "Ändern Sie die Melodie"},
                    {"ClsAp", "Schließen App"},
                    {"ShowBtn", "Zeig mehr"},
                    {"Status", "Status"},
                    {"NoSS", "Kein Ton ausgewählt"},
                    {"Minimize", "App ausblenden"}
                }
            },
            {
                Language.ITALIAN,
                new Dictionary<string, string>
                {
                    {"5sec", "5 sec limite"},
                    {"BtnAct", "Attivo"},
                    {"BtnInact", "Inattivo"},
                    {"BtnSounds", "Suoni"},
                    {"Sound", "Suono"},
                    {"BtnVolume", "Volume"},
                    {"AutoCh", "modifica automatica"},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "Vibrazione"},
                    {"NoVibr", "Nessuna vibrazione"},
                    {"RateScr", "Hai idee interessanti? Sai come rendere migliore la nostra app?"},
                    {"RateScr2", "Fateci sapere nei commenti"},
                    {"EntText", "Inserire il testo…"},
                    {"BtnSend", "Inviare"},
                    {"ThxScr", "Grazie!"},
                    {"AdsScr", "Guarda ADS per aprire i contenuti?"},
                    {"BtnYes", "sì"},
                    {"BtnNo", "No"},
                    {"LoadScr", "Caricamento"},
                    {"Privacy", "Ho letto e accetto le condizioni d'uso e l'informativa sulla privacy"},
                    {"ReadPP", "Leggi l'informativa sulla privacy"},
                    {"Acc", "Accettare"},
                    {"YourM", "La tua melodia"},
                    {"ChangeM", "Cambia melodia"},
                    {"ClsAp", "Chiudi APP"},
                    {"ShowBtn", "Mostra di più"},
                    {"Status", "Stato"},
                    {"NoSS", "Nessun suono selezionato"},
                    {"Minimize", "Minimizzare"}
                }
            },
            {
                Language.POLISH,
                new Dictionary<string, string>
                {
                    {"5sec", "Limit 5 sek"},
                    {"BtnAct", "Aktywny"},
                    {"BtnInact", "Nieaktywny"},
                    {"BtnSounds", "Sounds"},
                    {"Sound", "Dźwięk"},
                    {"BtnVolume", "Volume"},
                    {"AutoCh", "Automatyczna zmiana"},
                    {"BtnOn", "On"},
                    {"BtnOff", "Off"},
                    {"BtnVibro", "Vibro"},
                    {"Vibration", "wibracje"},
                    {"NoVibr", "No Vibration"},
                    {"RateScr", "Masz fajne pomysły? Wiesz, jak ulepszyć naszą aplikację?"},
                    {"RateScr2", "Daj nam znać w komentarzach"},
                    {"EntText", "Wpisz tekst ..."},
                    {"BtnSend", "Wyślij"},
                    {"ThxScr", "Dzięki!"},
                    {"AdsScr", "Oglądaj reklamy, aby otworzyć zawartość?"},
                    {"BtnYes", "Yes"},
                    {"BtnNo", "Nie"},
                    {"LoadScr", "Ładowanie"},
                    {"Privacy", "Przeczytałem i zgadzam się z warunkami korzystania i polityką prywatności"},
                    {"ReadPP", "Przeczytaj politykę prywatności"},
                    {"Acc", "Zaakceptuj"},
                    {"YourM", "Your melody"},
                    {"ChangeM", "Zmień melodię"},
                    {"ClsAp", "Zamknij aplikację"},
                    {"ShowBtn", "Pokaż więcej"},
                    {"Status", "Status"},
                    {"NoSS", "Nie wybrano dźwięk"},
                    {"Minimize", "Ukryj aplikację"}
                }
            }
        };

        // Every language gets an entry here, so the outer lookup in GetSpriteValue succeeds and
        // only the empty inner table fails. Listing POLISH before ITALIAN has no effect on lookup.
        _localizedSprites = new Dictionary<Language, Dictionary<string, Sprite>>()
        {
            {
                Language.RUSSIAN,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.ENGLISH,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.PORTUGUESE,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.SPANISH,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.FRENCH,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.INDONESIAN,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.GERMAN,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.POLISH,
                new Dictionary<string, Sprite>
                {
                }
            },
            {
                Language.ITALIAN,
                new Dictionary<string, Sprite>
                {
                }
            }
        };
    }
}
